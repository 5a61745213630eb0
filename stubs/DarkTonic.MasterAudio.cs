// Stand-in for Dark Tonic's MasterAudio (no audio device): PlaySound prints the sound played.
using System;

namespace DarkTonic.MasterAudio
{
	public static class MasterAudio
	{
		public static void PlaySound(string sType) { Console.WriteLine("[Sound] " + sType); }
	}
}
