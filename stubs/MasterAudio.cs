// Stand-in for Master Audio: a sound group is a child of the MasterAudio object, named after the
// group, whose AudioSource plays.
using UnityEngine;

namespace DarkTonic.MasterAudio
{
	public class MasterAudio : MonoBehaviour
	{
		public static void PlaySound(string sType)
		{
			MasterAudio ma = FindObjectOfType<MasterAudio>();
			Transform group = (ma == null) ? null : ma.transform.FindChild(sType);
			if (group == null) Debug.LogWarning("No sound group named " + sType);
			else group.GetComponent<AudioSource>().Play();
		}
	}
}
