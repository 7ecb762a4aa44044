/*
 * Gives a play job only if the cell the horse faces is standable and not forbidden, the horse
 * isn't forbidden, and its interaction cell isn't reserved.
 */
using RimWorld;
using Verse;
using Verse.AI;

namespace WoodenHorse
{
	public class JoyGiver_InteractWoodenHorse : JoyGiver_InteractBuilding
	{
		protected override Job TryGivePlayJob(Pawn pawn, Thing t)
		{
			IntVec3 frontCell = t.Position + t.Rotation.FacingCell;
			if (!frontCell.Standable(t.Map))
			{
				return null;
			}
			if (t.IsForbidden(pawn))
			{
				return null;
			}
			if (frontCell.IsForbidden(pawn))
			{
				return null;
			}
			if (pawn.Map.pawnDestinationReservationManager.IsReserved(t.InteractionCell))
			{
				return null;
			}
			return new Job(def.jobDef, frontCell, t);
		}
	}
}
