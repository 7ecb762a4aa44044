/*
 * Loads the built mod, shows its settings, lets a stub colonist ride a wooden horse and prints the
 * inspect text and resulting hediff stage.
 */
#:project ../src/Source/Mod/WoodenHorse.csproj
#:property NoWarn=NU1702
using UnityEngine;
using Verse;
using WoodenHorse;

LoadedModManager.LoadMod("src");
LoadedModManager.GetMod<WoodenHorseMod>().DoSettingsWindowContents(new Rect(0, 0, 500, 400));
var colonist = new Pawn { Map = new() };
var horse = new ThingWithComps(DefDatabase<ThingDef>.GetNamed("TMB_WoodenHorse")) { Rotation = Rot4.East, Map = colonist.Map };
Console.WriteLine(horse.GetInspectString());
var job = new JoyGiver_InteractWoodenHorse { def = DefDatabase<JoyGiverDef>.GetNamed("TMB_RideWoodenHorse") }.TryGiveJob(colonist, horse);
colonist.StartJob(job);
// The stub runs the whole job inside StartJob, so the hediff exists now.
var hediff = colonist.health.hediffSet.hediffs[0];
Console.WriteLine(hediff.def.defName + ": " + hediff.def.stages[hediff.CurStageIndex].label);
