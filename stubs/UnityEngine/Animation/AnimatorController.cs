// Unity engine stand-in: an animator controller asset read from a placeholder file (plain replacement; the engine is not rebuilt here).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	/// <summary>The controller a <c>.controller</c> file under Resources stands for, one item a line (<c>#</c> a comment):
	/// <c>PATH LENGTH [CLIP]</c> a state by its full path (layer.machine....state) with its clip's length in seconds (the first is the
	/// default state); <c>+CLASS MACHINE</c> a StateMachineBehaviour on the state machine MACHINE, called for each of its states;
	/// <c>FROM &gt; TO CONDITION...</c> a transition from a state, from any state of a machine, or from any state (<c>*</c>), taken when
	/// every condition holds: <c>NAME</c> a trigger (used up), <c>NAME=V</c>, <c>NAME&gt;V</c>, <c>NAME&lt;V</c> a bool (0/1), int or
	/// float parameter, <c>exit</c> the state's clip has played.</summary>
	public class AnimatorController : RuntimeAnimatorController
	{
		internal class State
		{
			public string path;
			public int fullPath, shortName;
			public AnimationClip clip;
		}

		internal class Transition
		{
			public string from;
			public State to;
			public readonly List<(int hash, char op, float value)> conditions = new List<(int, char, float)>();
			public bool exit;
		}

		internal readonly List<State> states = new List<State>();
		internal readonly List<(string machine, Type type)> behaviours = new List<(string, Type)>();
		internal readonly List<Transition> transitions = new List<Transition>();

		public override AnimationClip[] animationClips { get { return states.Select(s => s.clip).Distinct().ToArray(); } }

		internal State defaultState { get { return states.Count > 0 ? states[0] : null; } }

		internal static AnimatorController Load(string file, string name)
		{
			AnimatorController controller = new AnimatorController { name = name };
			foreach (string raw in File.ReadAllLines(file))
			{
				string[] word = raw.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
				if (word.Length == 0 || word[0].StartsWith("#")) continue;
				if (word[0].StartsWith("+"))
					controller.behaviours.Add((word[1], StandIn.SceneObjects.FindType(word[0].Substring(1), typeof(StateMachineBehaviour)) ?? throw new InvalidOperationException(name + ": no class " + word[0])));
				else if (word.Length > 2 && word[1] == ">")
					controller.transitions.Add(controller.ReadTransition(word));
				else
					controller.Add(word[0], float.Parse(word[1], CultureInfo.InvariantCulture), word.Length > 2 ? word[2] : null);
			}
			return controller;
		}

		State Add(string path, float length, string clipName)
		{
			string shortName = path.Substring(path.LastIndexOf('.') + 1);
			State state = new State { path = path, fullPath = Animator.StringToHash(path), shortName = Animator.StringToHash(shortName) };
			state.clip = animationClipsByName(clipName ?? shortName) ?? new AnimationClip { name = clipName ?? shortName, length = length };
			states.Add(state);
			return state;
		}

		AnimationClip animationClipsByName(string clipName) { return states.Select(s => s.clip).FirstOrDefault(c => c.name == clipName); }

		Transition ReadTransition(string[] word)
		{
			Transition t = new Transition { from = word[0], to = Find(word[2]) ?? throw new InvalidOperationException(name + ": no state " + word[2]) };
			foreach (string c in word.Skip(3))
			{
				int at = c.IndexOfAny(new[] { '=', '>', '<' });
				if (c == "exit") t.exit = true;
				else if (at < 0) t.conditions.Add((Animator.StringToHash(c), 't', 0f));
				else t.conditions.Add((Animator.StringToHash(c.Substring(0, at)), c[at], float.Parse(c.Substring(at + 1), CultureInfo.InvariantCulture)));
			}
			return t;
		}

		/// <summary>A state by its full path, by a path's end, or by its name.</summary>
		internal State Find(string name)
		{
			return states.FirstOrDefault(s => s.path == name) ?? states.FirstOrDefault(s => s.path.EndsWith("." + name));
		}

		internal static bool InMachine(string statePath, string machine) { return statePath == machine || statePath.StartsWith(machine + "."); }
	}
}
