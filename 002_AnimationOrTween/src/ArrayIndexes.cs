/*
 * A serializable class that wraps a single array of 32-bit integer indexes.
 */
using System;

[System.Serializable]
	public class ArrayIndexes
{
	public System.Int32[] indexes;
}
