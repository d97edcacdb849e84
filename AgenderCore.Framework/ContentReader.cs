/*
 * Reads an XML file into a ConferenceInfo. Load parses the root element, then fills the basic
 * attributes, the days with their time slots and sessions, the speakers and the sponsors, in that
 * order. All helpers write into one static ConferenceInfo created on the first call, so every call
 * returns that same instance. A later Load overwrites the root attributes it finds and appends to
 * the existing lists. A missing attribute is skipped and leaves its property null, while the child
 * elements that speakers and sessions read must be present.
 */
using System.Xml;
using System.Xml.Linq;
using System.Linq;

namespace AgenderCore.Framework
{
    public  class ContentReader
    {
        /// <summary>
        /// Shared by every helper; Load creates it before calling any of them, so they can use it
        /// without a null check.
        /// </summary>
        static ConferenceInfo _conferenceInfo;

        public static ConferenceInfo Load(string contentFile)
        {
            if (_conferenceInfo == null) _conferenceInfo = new ConferenceInfo();

            XElement agenderElement;
            // These settings skip any DTD and set no resolver, so parsing does not fetch outside
            // resources.
            var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
            // The reader is disposed once the whole element tree is in memory; every helper works
            // only on that tree.
            using (var reader = XmlReader.Create(contentFile, settings))
            {
                agenderElement = XElement.Load(reader);
            }

            // Each step reads from the same root element, and the order only sets the order in
            // which lists are filled.
            LoadBasicAttributes(agenderElement);
            LoadDays(agenderElement);
            LoadSpeakers(agenderElement);
            LoadSponsors(agenderElement);
            
            return _conferenceInfo;
        }

        static void LoadBasicAttributes(XElement element)
        {
            XAttribute attribute;

            attribute = element.Attribute("Conference");
            if (attribute != null) _conferenceInfo.Conference = attribute.Value;

            attribute = element.Attribute("Description");
            if (attribute != null) _conferenceInfo.Description = attribute.Value;

            attribute = element.Attribute("Date");
            if (attribute != null) _conferenceInfo.Date = attribute.Value;

            attribute = element.Attribute("Location");
            if (attribute != null) _conferenceInfo.Location = attribute.Value;
        }

        static void LoadDays(XElement agenderElement)
        {
            // Only Day elements directly under a Days child of the root are read. With no Days
            // element the loop does nothing and no days are added.
            var dayElements = from d in agenderElement.Elements("Days").Elements("Day")
                              select d;

            var dayElementList = dayElements.ToList();
            foreach (var dayElement in dayElementList)
            {
                var day = new Day();

                XAttribute attribute;

                attribute = dayElement.Attribute("Date");
                if (attribute != null)
                    day.Date = attribute.Value;

                attribute = dayElement.Attribute("Description");
                if (attribute != null)
                    day.Description = attribute.Value;

                // The slots are filled before the day is added, so the day enters the list
                // complete.
                LoadTimeSlotsForDay(dayElement, day);

                _conferenceInfo.Days.Add(day);
            }
        }

        static void LoadSpeakers(XElement agenderElement)
        {
            // Speakers follow the same path rule as days: root, then Speakers, then Speaker.
            var speakerElements = from p in agenderElement.Elements("Speakers").Elements("Speaker")
                                  select p;

            var speakerElementList = speakerElements.ToList();
            foreach (var s in speakerElementList)
            {
                var speaker = new Speaker();

                XAttribute attribute;

                attribute = s.Attribute("Name");
                if (attribute != null) speaker.Name = attribute.Value;

                attribute = s.Attribute("Id");
                if (attribute != null) speaker.Id = attribute.Value;


                // Each Speaker must have a Bio child; without one, bio is null and reading its Value
                // throws. Only the first Bio is used.
                var bio = (from b in s.Elements("Bio")
                           select b).FirstOrDefault();

                speaker.Bio = bio.Value;

                _conferenceInfo.Speakers.Add(speaker);
            }
        }

        static void LoadSponsors(XElement agenderElement)
        {
            // Every sponsor attribute is optional; a missing Name, Picture or Url leaves that
            // property null.
            var sponsorElements = from p in agenderElement.Elements("Sponsors").Elements("Sponsor")
                                  select p;

            var sponsorElementList = sponsorElements.ToList();
            foreach (var s in sponsorElementList)
            {
                var sponsor = new Sponsor();
              
                XAttribute attribute;
              
                attribute = s.Attribute("Name");
                if (attribute != null) sponsor.Name = attribute.Value;
              
                attribute = s.Attribute("Picture");
                if (attribute != null) sponsor.Picture= attribute.Value;
              
                attribute = s.Attribute("Url");
                if (attribute != null) sponsor.Url = attribute.Value;

                _conferenceInfo.Sponsors.Add(sponsor);
            }
        }

        static void LoadTimeSlotsForDay(XElement dayElement, Day day)
        {
            // Slots come from TimeSlots/TimeSlot under each day element, and the Time attribute
            // fills StartTime.
            var timeSlotsElements = from ts in dayElement.Elements("TimeSlots").Elements("TimeSlot")
                                    select ts;

            var timeSlotElementList = timeSlotsElements.ToList();
            foreach (var tse in timeSlotElementList)
            {
                var timeSlot = new TimeSlot();

                XAttribute attribute;

                attribute = tse.Attribute("Time");
                if (attribute != null) timeSlot.StartTime = attribute.Value;
                
                attribute = tse.Attribute("Description");
                if (attribute != null) timeSlot.Description = attribute.Value;

                LoadSessionsForTimeSlot(tse, timeSlot);

                day.TimeSlots.Add(timeSlot);
            }
        }

        static void LoadSessionsForTimeSlot(XElement timeSlotElement, TimeSlot timeSlot)
        {
            // Sessions are direct Session children of the TimeSlot element, with no wrapping
            // element, unlike days, slots, speakers and sponsors.
            var sessionsElements = from s in timeSlotElement.Elements("Session")
                                   select s;

            var sessionsElementList = sessionsElements.ToList();
            foreach (var s in sessionsElementList)
            {
                // Id, Title, Speaker, Room, Track and Abstract must each exist as a child element,
                // and only the first of each is used. A missing one makes FirstOrDefault return
                // null, and reading its Value throws. The exception leaves Load with the earlier
                // items already in the shared instance.
                var session = new Session();
                var idElement = (from e in s.Elements("Id")
                                 select e).FirstOrDefault();
                session.Id = idElement.Value;

                var titleElement = (from e in s.Elements("Title")
                                    select e).FirstOrDefault();
                session.Title = titleElement.Value;

                var speakerElement = (from e in s.Elements("Speaker")
                                      select e).FirstOrDefault();
                // This text is what ConferenceInfo later compares, ignoring case, with speaker Id
                // values.
                session.Speaker = speakerElement.Value;

                var roomElement = (from e in s.Elements("Room")
                                   select e).FirstOrDefault();
                session.Room = roomElement.Value;

                var trackElement = (from e in s.Elements("Track")
                                    select e).FirstOrDefault();
                session.Track = trackElement.Value;

                var abstractElement = (from e in s.Elements("Abstract")
                                       select e).FirstOrDefault();
                session.Abstract = abstractElement.Value;

                timeSlot.Sessions.Add(session);
            }
        }
    }
}
