/*
 * A serializable pair made of a name string and an integer value.
 */
using UnityEngine;

[System.Serializable]
public struct DataInformation
{
	public string dataName;
	public int data;
}
