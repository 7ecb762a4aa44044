/*
 * Holds the mod's settings and draws its settings window, with one text field per stage of the
 * wooden horse hediff. Each field edits that stage's masochist chance as a percentage. Field text
 * is kept in buffers between frames, and a value is written back to the settings, divided by 100,
 * only when it parses as a number.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Verse;

namespace WoodenHorse
{
	public class WoodenHorseMod : Mod
	{
		private Vector2 scrollPosition;

		public WoodenHorseSettings settings;

		/// <summary>
		/// Holds one edit buffer per hediff stage. The entries are overwritten on the first draw,
		/// and the indexing needs the hediff to have at most six stages.
		/// </summary>
		private List<string> buffers = new List<string> { "1", "2", "3", "4", "5", "6" };

		private bool isInitBuffers;

		public WoodenHorseMod(ModContentPack content)
			: base(content)
		{
			settings = GetSettings<WoodenHorseSettings>();
			scrollPosition = new Vector2(0f, 0f);
		}

		public override void DoSettingsWindowContents(Rect inRect)
		{
			float curY = inRect.y;
			Text.Font = GameFont.Small;
			Rect rect = new Rect(inRect.x, curY, 500f, Text.CalcHeight("WoodenHorse.ChanceOfMasochist".Translate(), 500f));
			Widgets.Label(rect, "WoodenHorse.ChanceOfMasochist".Translate());
			curY += rect.height + 8f;
			List<HediffStage> stages = HediffDef.Named("TMB_WoodenHorseHediff").stages;
			// The buffers are filled from the settings only once, so half-typed input survives
			// later frames. For example, 0.03 is shown as "3".
			if (!isInitBuffers)
			{
				for (int i = 0; i < stages.Count; i++)
				{
					buffers[i] = (settings.ChanceOfMasochist[i] * 100f).ToString();
				}
				isInitBuffers = true;
			}
			for (int j = 0; j < stages.Count; j++)
			{
				HediffStage hediffStage = stages[j];
				string text = buffers[j];
				Widgets.Label(new Rect(0f, curY, 100f, 24f), hediffStage.label);
				text = Widgets.TextField(new Rect(100f, curY, 100f, 24f), text);
				curY += 24f;
				buffers[j] = text;
				// For example, typing "2.5" stores 0.025. Text such as "-" passes the check but
				// fails TryParse, so it is left unsaved.
				if (IsFullyTypedFloat(text) && float.TryParse(text, out var result))
				{
					settings.SetChanceOfMasochist(j, result / 100f);
				}
			}
			Text.Font = GameFont.Medium;
		}

		public override string SettingsCategory()
		{
			return "Wooden Horse";
		}

		/// <summary>
		/// Allows only digits and minus signs before at most one dot, and only digits after it.
		/// Empty parts pass, so "1." is accepted.
		/// </summary>
		private static bool IsFullyTypedFloat(string str)
		{
			if (str == string.Empty)
			{
				return false;
			}
			string[] array = str.Split('.');
			if (array.Length > 2 || array.Length < 1)
			{
				return false;
			}
			if (!ContainsOnlyCharacters(array[0], "-0123456789"))
			{
				return false;
			}
			if (array.Length == 2 && !ContainsOnlyCharacters(array[1], "0123456789"))
			{
				return false;
			}
			return true;
		}

		private static bool ContainsOnlyCharacters(string str, string allowedChars)
		{
			for (int i = 0; i < str.Length; i++)
			{
				if (!allowedChars.Contains(str[i]))
				{
					return false;
				}
			}
			return true;
		}
	}
}
