using UnityEngine;

public static partial class MainScene
{
	static void BuildField()
	{
	}

	static void LinkField()
	{
	}
}
