/*
 * Runs a joy job: the pawn walks onto the building in target B and stays there for the job's joy
 * duration, gaining joy scaled by the building's entertainment strength. Every 200 ticks it raises
 * a hediff's severity and rolls a chance, taken from the mod settings for the hediff's current
 * stage, to gain the Masochist trait.
 */
using System.Collections.Generic;
using RimWorld;
using Verse;
using Verse.AI;

namespace WoodenHorse
{
	internal class JobDriver_RideOnWoodenHorse : JobDriver
	{
		private List<float> ChanceOfMasochist => LoadedModManager.GetMod<WoodenHorseMod>().settings.ChanceOfMasochist;

		public override bool TryMakePreToilReservations()
		{
			if (!pawn.Reserve(job.targetA, job))
			{
				return false;
			}
			// The building can be reserved by up to the job def's joyMaxParticipants pawns. The
			// target A cell uses the default reservation.
			if (!pawn.Reserve(job.targetB, job, pawn.CurJob.def.joyMaxParticipants, -1))
			{
				return false;
			}
			return true;
		}

		protected override IEnumerable<Toil> MakeNewToils()
		{
			this.EndOnDespawnedOrNull(TargetIndex.A);
			this.EndOnDespawnedOrNull(TargetIndex.B);
			yield return Toils_Goto.GotoThing(TargetIndex.B, PathEndMode.OnCell);
			Toil toil = new Toil();
			toil.tickAction = delegate
			{
				PawnUtility.GainComfortFromCellIfPossible(pawn);
				JoyUtility.JoyTickCheckEnd(pawn, JoyTickFullJoyAction.None, TargetThingB.GetStatValue(StatDefOf.EntertainmentStrengthFactor));
			};
			toil.AddPreTickAction(delegate
			{
				if (pawn.IsHashIntervalTick(200))
				{
					MoteMaker.ThrowMetaIcon(pawn.Position, pawn.Map, ThingDefOf.Mote_Heart);
					HediffDef hediffDef = HediffDef.Named("TMB_WoodenHorseHediff");
					if (hediffDef != null)
					{
						HealthUtility.AdjustSeverity(pawn, hediffDef, 0.03f);
					}
					// The hediff's stage index picks the chance. For example, stage 2 uses
					// ChanceOfMasochist[2], which defaults to 0.03, and stages past the end of the
					// list use 0.01.
					int curStageIndex = pawn.health.hediffSet.hediffs.Find(h => h.def.defName == "TMB_WoodenHorseHediff").CurStageIndex;
					float chance = curStageIndex < ChanceOfMasochist.Count ? ChanceOfMasochist[curStageIndex] : 0.01f;
					if (Rand.Value < chance)
					{
						TraitDef masochist = DefDatabase<TraitDef>.GetNamed("Masochist");
						// The trait is granted only to pawns that have a story and don't already
						// have Masochist, so once it is held, later rolls change nothing.
						if (pawn.story != null && !pawn.story.traits.HasTrait(masochist))
						{
							int degree = PawnGenerator.RandomTraitDegree(masochist);
							pawn.story.traits.GainTrait(new Trait(masochist, degree));
							Messages.Message("WoodenHorse.AwakeToMasochist".Translate(pawn.LabelShort).CapitalizeFirst(), new TargetInfo(pawn.Position, pawn.Map), MessageTypeDefOf.TaskCompletion);
						}
					}
				}
			});
			toil.defaultCompleteMode = ToilCompleteMode.Delay;
			toil.defaultDuration = pawn.CurJob.def.joyDuration;
			toil.AddFinishAction(delegate
			{
				JoyUtility.TryGainRecRoomThought(pawn);
			});
			yield return toil;
		}
	}
}
