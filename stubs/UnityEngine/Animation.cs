// Stand-in for the Unity engine: an Animation plays clips by name and keeps no art. The host
// reads the clip that plays from playing.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animation : Component
	{
		private readonly Dictionary<string, AnimationState> estados = new Dictionary<string, AnimationState>();

		public string playing { get; private set; }

		public AnimationState this[string name]
		{
			get
			{
				if (!estados.ContainsKey(name))
				{
					estados[name] = new AnimationState();
				}
				return estados[name];
			}
		}

		public void CrossFade(string animation)
		{
			playing = animation;
		}
	}

	public class AnimationState
	{
		public float speed = 1;
	}
}
