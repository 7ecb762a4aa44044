/*
 * Adds a line to the parent thing's inspect panel giving the direction it faces, with each of the
 * four rotations turned into a translated label.
 */
using RimWorld;
using Verse;

namespace WoodenHorse
{
	internal class CompWoodenHorse : ThingComp
	{
		public override string CompInspectStringExtra()
		{
			return "WoodenHorse.Direction".Translate() + " : " + GetRotationLabel(parent.Rotation);
		}

		private string GetRotationLabel(Rot4 rot)
		{
			if (rot == Rot4.North)
			{
				return "WoodenHorse.DirectionNorth".Translate();
			}
			if (rot == Rot4.East)
			{
				return "WoodenHorse.DirectionEast".Translate();
			}
			if (rot == Rot4.South)
			{
				return "WoodenHorse.DirectionSouth".Translate();
			}
			if (rot == Rot4.West)
			{
				return "WoodenHorse.DirectionWest".Translate();
			}
			// Any rotation other than the four matched above gives an empty label.
			return "";
		}
	}
}
