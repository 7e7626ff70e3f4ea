using UnityEngine;

public static partial class MainScene
{
	static void BuildGUI()
	{
	}

	static void LinkGUI()
	{
	}
}
