/*
 * Stores six per-stage masochist chances, defaulting to 0.01 through 0.06, and saves them with
 * Scribe. Stage indexes past the list are ignored by the setter.
 */
using System.Collections.Generic;
using Verse;

namespace WoodenHorse
{
	public class WoodenHorseSettings : ModSettings
	{
		private List<float> chanceOfMasochist = new List<float>
		{
			0.01f,
			0.02f,
			0.03f,
			0.04f,
			0.05f,
			0.06f
		};

		public List<float> ChanceOfMasochist => chanceOfMasochist;

		public void SetChanceOfMasochist(int stage, float chance)
		{
			if (stage < chanceOfMasochist.Count)
			{
				chanceOfMasochist[stage] = chance;
			}
		}

		public override void ExposeData()
		{
			Scribe_Collections.Look(ref chanceOfMasochist, "chanceOfMasochist");
		}
	}
}
