// Stand-in for the ex2D sprite plug-in: its sprite animation is a plain component, nothing more.
// The game only names the namespace exUI, which holds ex2D's UI parts; none is used.
using UnityEngine;

namespace exUI
{
	internal static class Namespace
	{
	}
}

public class exSpriteAnimation : MonoBehaviour
{
}
