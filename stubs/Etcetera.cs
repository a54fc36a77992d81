// Stand-in for the Prime31 Etcetera Android plug-in: a toast is printed.
using System;

public static class EtceteraAndroid
{
	public static void showToast(string text, bool useShortDuration) { Console.WriteLine("Toast: " + text); }
}
