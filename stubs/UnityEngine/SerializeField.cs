// Stand-in for Unity's UnityEngine.SerializeField: marks a private field that the prefab fills.
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}
}
