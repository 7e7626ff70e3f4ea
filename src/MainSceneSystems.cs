using UnityEngine;

public static partial class MainScene
{
	static void BuildSystems()
	{
	}

	static void LinkSystems()
	{
	}
}
