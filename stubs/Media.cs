// Stand-in for UnityEngine.AudioSource and for Unity Ads (UnityEngine.Advertisements): there is no
// sound device and no ad network. A source only records whether it plays; an ad is logged.
namespace UnityEngine
{
	public class AudioSource : Component
	{
		public bool isPlaying;

		public void Play () => isPlaying = true;

		public void Stop () => isPlaying = false;
	}
}

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static void Show () => Debug.Log ("Advertisement shown");
	}
}
