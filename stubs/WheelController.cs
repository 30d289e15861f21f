// A plain stand-in for the wheel-physics component of an asset-store package: it holds the values
// the garage tunes (rim offset, spring length, wheel width) and does no physics.
using UnityEngine;

namespace NWH.WheelController3D
{
	public class WheelController : MonoBehaviour
	{
		public float rimOffset;
		public float springLength;
		public Wheel wheel = new Wheel();
	}

	public class Wheel
	{
		public float width;
	}
}
