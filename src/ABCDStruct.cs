/*
 * A plain value type, internal to its assembly, holding four public unsigned 32-bit fields.
 */
using UnityEngine;

internal struct ABCDStruct {

	public uint A;
	public uint B;
	public uint C;
	public uint D;

}
