/*
 * Holds a conference schedule as nested days, time slots and sessions, plus flat lists of speakers
 * and sponsors, with lookups by id or name. A session names its speaker only by a string, which
 * GetSessionsForSpeaker compares, ignoring case, with the id passed in. That ties it to the Id
 * used by GetSpeakerById.
 */
using System.Collections.Generic;
using System.Linq;

namespace AgenderCore.Framework
{
	public class TimeSlot
	{
		public string StartTime { get; set; }
		public string Description { get; set; }
		public IList<Session> Sessions { get; set; }

		public TimeSlot()
		{
			Sessions = new List<Session>();
		}
	}

	public class Day
	{
		public string Date { get; set; }
		public string Description { get; set; }
		public IList<TimeSlot> TimeSlots { get; set; }

		public Day()
		{
			TimeSlots = new List<TimeSlot>();
		}
	}

	public class Session
	{
		public string Id { get; set; }
		public string Title { get; set; }
		public string Speaker { get; set; }
		public string Room { get; set; }
		public string Track { get; set; }
		public string Abstract { get; set; }
	}

	public class Speaker
	{
		public string Id { get; set; }
		public string Name { get; set; }
		public string Bio { get; set; }
	}

	public class ConferenceInfo
	{
		public string Conference { get; set; }
		public string Location { get; set; }
		public string Description { get; set; }
		public string Date { get; set; }

		public IList<Day> Days { get; set; }
		public IList<Speaker> Speakers { get; set; }
		public IList<Sponsor> Sponsors { get; set; }


		/// <summary>
		/// Every collection starts empty, so a loader can add items at once and the lookups can
		/// iterate without null checks.
		/// </summary>
		public ConferenceInfo()
		{
			Days = new List<Day>();
			Speakers = new List<Speaker>();
			Sponsors = new List<Sponsor>();
		}

		/// <summary>
		/// Matches the speaker id against Session.Speaker, ignoring case, across every day and slot.
		/// Returns an empty list when nothing matches.
		/// </summary>
		public IList<Session> GetSessionsForSpeaker(string id)
		{
			var sessions = GetAllSessions();

			return sessions.Where(s => string.Equals(s.Speaker, id, System.StringComparison.InvariantCultureIgnoreCase)).ToList();
		}


		/// <summary>
		/// Returns the first session, in day-then-slot order, whose Id matches ignoring case, e.g.
		/// "s1" finds "S1". Returns null when none does.
		/// </summary>
		public Session GetSessionById(string id)
		{
			var sessions = GetAllSessions();

			return sessions.Where(s => string.Equals(s.Id, id, System.StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
		}

		/// <summary>
		/// Builds a new list by walking days in order and each day's slots in order, so sessions
		/// keep their schedule order. Adding to or removing from the result leaves the schedule's
		/// own lists unchanged.
		/// </summary>
		public IList<Session> GetAllSessions()
		{
			var sessions = new List<Session>();
			foreach (var day in this.Days)
			{
				foreach (var ts in day.TimeSlots)
				{
					var sessionsInThisTimeSlot = ts.Sessions.Select(s => s).ToList();
					sessions.AddRange(sessionsInThisTimeSlot);
				}

			}

			return sessions;
		}

		/// <summary>
		/// Returns the first speaker whose Id matches ignoring case, or null. A null id finds the
		/// first speaker whose Id is also null.
		/// </summary>
		public Speaker GetSpeakerById(string id)
		{
			return this.Speakers
						.Where(s => string.Equals(id, s.Id, System.StringComparison.InvariantCultureIgnoreCase))
						.FirstOrDefault();
		}

		/// <summary>
		/// Same rule as GetSpeakerById, compared against Name instead.
		/// </summary>
		public Speaker GetSpeakerByName(string name)
		{
			return this.Speakers.Where(s => string.Equals(name, s.Name, System.StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
		}
	}

	public class Sponsor
	{
		public string Picture { get; set; }

		public string Url { get; set; }

		public string Name { get; set; }
	}
}
