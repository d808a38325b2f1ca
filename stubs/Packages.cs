// Stand-ins for the third-party Unity packages the scripts use: the waypoint mover SWS.splineMove (no
// path: it only keeps whether it moves), the vehicle camera RCC_Camera and the text mesh tk2dTextMesh.
using UnityEngine;

namespace SWS
{
	public class splineMove : MonoBehaviour
	{
		public string state = "idle";

		void Start() { state = "moving"; }

		public void Stop() { state = "stopped"; }

		/// <summary>0 seconds: until Resume.</summary>
		public void Pause(float seconds)
		{
			state = "paused";
			if (seconds > 0f)
				Invoke("Resume", seconds);
		}

		public void Resume()
		{
			if (state == "paused")
				state = "moving";
		}
	}
}

public class RCC_Camera : MonoBehaviour { }

public class tk2dTextMesh : MonoBehaviour
{
	public string text = "";
}
