// Stands in for Firebase Analytics (namespace Firebase.Analytics). Nothing is sent: every event is
// recorded in FirebaseAnalytics.Events (name and parameters) and written to the log.
using System.Collections.Generic;
using UnityEngine;

namespace Firebase.Analytics
{
	public class Parameter
	{
		public Parameter(string parameterName, string parameterValue)
		{
			Name = parameterName;
			Value = parameterValue;
		}

		public string Name { get; private set; }
		public string Value { get; private set; }

		public override string ToString() { return Name + "=" + Value; }
	}

	/// One logged event, as recorded.
	public class LoggedEvent
	{
		internal LoggedEvent(string name, Parameter[] parameters)
		{
			Name = name;
			Parameters = parameters;
		}

		public string Name { get; private set; }
		public Parameter[] Parameters { get; private set; }

		public override string ToString() { return Name + "(" + string.Join(", ", (object[])Parameters) + ")"; }
	}

	public static class FirebaseAnalytics
	{
		/// Every event logged so far, oldest first.
		public static readonly List<LoggedEvent> Events = new List<LoggedEvent>();

		public static void LogEvent(string name, params Parameter[] parameters)
		{
			LoggedEvent e = new LoggedEvent(name, parameters ?? new Parameter[0]);
			Events.Add(e);
			Debug.Log("FirebaseAnalytics: " + e);
		}
	}
}
