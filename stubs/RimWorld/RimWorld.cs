// Stands in for RimWorld B18 and Unity, which cannot run here.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using RimWorld;
using UnityEngine;
using Verse;
using Verse.AI;

namespace UnityEngine
{
	public record struct Vector2(float x, float y);
	public record struct Rect(float x, float y, float width, float height);
}

namespace Verse
{
	public class Def { public string defName; }
	public class ThingDef : Def { public List<CompProperties> comps; }
	public class CompProperties { public Type compClass; }
	public class JobDef : Def { public Type driverClass; public int joyDuration, joyMaxParticipants; }
	public class JoyGiverDef : Def { public JobDef jobDef; }
	public class HediffStage { public string label; public float minSeverity; }
	public class HediffDef : Def { public List<HediffStage> stages; public static HediffDef Named(string n) => DefDatabase<HediffDef>.GetNamed(n); }
	public class MessageTypeDef : Def;
	public class DefDatabase<T> { public static T GetNamed(string n) => (T)LoadedModManager.defs[n]; }
	public record struct IntVec3(int x, int z)
	{
		public static IntVec3 operator +(IntVec3 a, IntVec3 b) => new(a.x + b.x, a.z + b.z);
		/// <summary>
		/// Only rejects negative coordinates, whereas RimWorld checks the map's terrain and
		/// buildings.
		/// </summary>
		public bool Standable(Map m) => x >= 0 && z >= 0;
		public bool IsForbidden(Pawn p) => false;
	}
	public record struct Rot4(IntVec3 FacingCell) { public static Rot4 North = new(new(0, 1)), East = new(new(1, 0)), South = new(new(0, -1)), West = new(new(-1, 0)); }
	public class Map { public PawnDestinationReservationManager pawnDestinationReservationManager = new(); }
	public class Thing
	{
		public IntVec3 Position;
		public Rot4 Rotation;
		public Map Map;
		/// <summary>
		/// The interaction cell is the position itself here, whereas RimWorld offsets it by the
		/// def's interaction cell and the rotation.
		/// </summary>
		public IntVec3 InteractionCell => Position;
		public bool IsForbidden(Pawn p) => false;
		/// <summary>
		/// Every stat reads 1 in this stub, whereas RimWorld computes it for the thing.
		/// </summary>
		public float GetStatValue(StatDef s) => 1f;
	}
	public class ThingWithComps : Thing
	{
		List<ThingComp> comps;
		public ThingWithComps(ThingDef def) => comps = def.comps.ConvertAll(p => { var comp = (ThingComp)Activator.CreateInstance(p.compClass); comp.parent = this; return comp; });
		public string GetInspectString() => string.Join("\n", comps.ConvertAll(c => c.CompInspectStringExtra()).ToArray());
	}
	public abstract class ThingComp { public ThingWithComps parent; public abstract string CompInspectStringExtra(); }
	public class Pawn : Thing
	{
		public string LabelShort;
		public Pawn_HealthTracker health = new();
		public Pawn_StoryTracker story = new();
		public Job CurJob;
		int ticks;
		public bool IsHashIntervalTick(int i) => ticks % i == 0;
		/// <summary>
		/// Reservation always succeeds in this stub, whereas RimWorld refuses a target that another
		/// pawn holds.
		/// </summary>
		public bool Reserve(LocalTargetInfo t, Job j, int n = 1, int s = -1) => true;
		/// <summary>
		/// Runs every toil for its full duration in one call and ignores completion modes, whereas
		/// RimWorld advances a job one tick at a time.
		/// </summary>
		public void StartJob(Job job)
		{
			var driver = (JobDriver)Activator.CreateInstance(job.def.driverClass);
			CurJob = driver.job = job;
			driver.pawn = this;
			driver.TryMakePreToilReservations();
			foreach (var toil in driver.MakeNewToils())
			{
				for (int i = 0; i < toil.defaultDuration; i++, ticks++)
				{
					(toil.preTickActions + toil.tickAction)();
				}
				toil.finishActions?.Invoke();
			}
		}
	}
	public class Hediff { public HediffDef def; public float Severity; public int CurStageIndex => def.stages.FindLastIndex(s => s.minSeverity <= Severity); }
	public class HediffSet { public List<Hediff> hediffs = new(); }
	public class Pawn_HealthTracker { public HediffSet hediffSet = new(); }
	public class ModContentPack;
	public class ModSettings { public virtual void ExposeData() { } }
	public abstract class Mod(ModContentPack c)
	{
		/// <summary>
		/// Returns fresh default settings on each call, whereas RimWorld loads the saved settings
		/// once and returns that same instance.
		/// </summary>
		public T GetSettings<T>() where T : ModSettings, new() => new();
		public abstract void DoSettingsWindowContents(Rect r);
		public abstract string SettingsCategory();
	}
	public class Scribe_Collections { public static void Look<T>(ref List<T> l, string s) { } }
	public class LoadedModManager
	{
		internal static Dictionary<string, object> defs = new() { ["Masochist"] = new TraitDef() };
		static Assembly assembly;
		static Mod mod;
		public static T GetMod<T>() where T : Mod => (T)mod;
		public static void LoadMod(string folder)
		{
			assembly = Assembly.LoadFrom(System.IO.Directory.GetFiles(folder + "/Assemblies", "*.dll")[0]);
			foreach (var e in System.IO.Directory.GetFiles(folder + "/Defs").SelectMany(f => XDocument.Load(f).Root.Elements()))
			{
				defs[e.Element("defName").Value] = Fill(Type.GetType("Verse." + e.Name), e);
			}
			mod = (Mod)Activator.CreateInstance(assembly.GetTypes().First(t => t.IsSubclassOf(typeof(Mod))), new ModContentPack());
		}
		static object Fill(Type type, XElement e)
		{
			var o = Activator.CreateInstance(type);
			foreach (var child in e.Elements())
			{
				var field = type.GetField(child.Name.LocalName);
				(o as System.Collections.IList)?.Add(Value(child, type.GetGenericArguments()[0]));
				field?.SetValue(o, Value(child, field.FieldType));
			}
			return o;
		}
		static object Value(XElement e, Type type) => type == typeof(Type) ? assembly.GetType(e.Value)
			: type.IsSubclassOf(typeof(Def)) ? defs[e.Value]
			: type.IsGenericType || e.HasElements ? Fill(type, e)
			: Convert.ChangeType(e.Value, type);
	}
	public class Text { public static GameFont Font; public static float CalcHeight(string s, float w) => 24f; }
	public enum GameFont { Small, Medium }
	public class Widgets { public static void Label(Rect r, string s) => Console.WriteLine(s); public static string TextField(Rect r, string s) => Console.ReadLine() ?? s; }
	public class Rand { static System.Random random = new(); public static float Value => (float)random.NextDouble(); }
	/// <summary>
	/// Translate returns the key untouched and drops the arguments, whereas RimWorld looks the key
	/// up in the active language.
	/// </summary>
	public static class Gen { public static string Translate(this string s, params object[] a) => s; public static string CapitalizeFirst(this string s) => char.ToUpper(s[0]) + s.Substring(1); }
	public record struct TargetInfo(IntVec3 c, Map m);
	public record struct LocalTargetInfo(Thing Thing) { public static implicit operator LocalTargetInfo(Thing t) => new(t); public static implicit operator LocalTargetInfo(IntVec3 c) => default; }
	public class Messages { public static void Message(string s, TargetInfo t, MessageTypeDef d) => Console.WriteLine(s); }
	public class MoteMaker { public static void ThrowMetaIcon(IntVec3 c, Map m, ThingDef d) { } }
}

namespace Verse.AI
{
	public enum TargetIndex { A, B }
	public enum PathEndMode { OnCell }
	public enum ToilCompleteMode { Delay }
	public class Job(JobDef def, LocalTargetInfo targetA, LocalTargetInfo targetB) { public JobDef def = def; public LocalTargetInfo targetA = targetA, targetB = targetB; }
	public class Toil
	{
		public Action tickAction, preTickActions, finishActions;
		public ToilCompleteMode defaultCompleteMode;
		public int defaultDuration;
		public void AddPreTickAction(Action a) => preTickActions += a;
		public void AddFinishAction(Action a) => finishActions += a;
	}
	public abstract class JobDriver
	{
		public Pawn pawn;
		public Job job;
		public Thing TargetThingB => job.targetB.Thing;
		public abstract bool TryMakePreToilReservations();
		public void EndOnDespawnedOrNull(TargetIndex i) { }
		protected internal abstract IEnumerable<Toil> MakeNewToils();
	}
	public class Toils_Goto { public static Toil GotoThing(TargetIndex i, PathEndMode m) => new(); }
	public class PawnDestinationReservationManager { public bool IsReserved(IntVec3 c) => false; }
}

namespace RimWorld
{
	public class TraitDef : Def;
	public class StatDef : Def;
	public class Trait(TraitDef def, int d) { public TraitDef def = def; }
	public class TraitSet : List<Trait> { public bool HasTrait(TraitDef d) => Exists(t => t.def == d); public void GainTrait(Trait t) => Add(t); }
	public class Pawn_StoryTracker { public TraitSet traits = new(); }
	public abstract class JoyGiver_InteractBuilding
	{
		public JoyGiverDef def;
		public Job TryGiveJob(Pawn p, Thing t) => TryGivePlayJob(p, t);
		protected abstract Job TryGivePlayJob(Pawn p, Thing t);
	}
	public enum JoyTickFullJoyAction { None }
	public class JoyUtility { public static void JoyTickCheckEnd(Pawn p, JoyTickFullJoyAction a, float f) { } public static void TryGainRecRoomThought(Pawn p) { } }
	public class StatDefOf { public static StatDef EntertainmentStrengthFactor; }
	public class ThingDefOf { public static ThingDef Mote_Heart; }
	public class MessageTypeDefOf { public static MessageTypeDef TaskCompletion; }
	public class PawnGenerator { public static int RandomTraitDegree(TraitDef d) => 0; }
	public class HealthUtility
	{
		public static void AdjustSeverity(Pawn pawn, HediffDef def, float offset)
		{
			var hediffs = pawn.health.hediffSet.hediffs;
			var hediff = hediffs.Find(h => h.def == def);
			if (hediff == null)
			{
				hediffs.Add(hediff = new() { def = def });
			}
			hediff.Severity += offset;
		}
	}
	public class PawnUtility { public static void GainComfortFromCellIfPossible(Pawn p) { } }
}
