using UnityEngine;

public static partial class MainScene
{
	static void BuildStore()
	{
	}

	static void LinkStore()
	{
	}
}
