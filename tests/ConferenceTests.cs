/*
 * Tests that ContentReader.Load parses an agenda XML file into a ConferenceInfo, and that its
 * finders behave as expected. Each test passes the shared Small document to Load. Load first
 * clears the reader's static field and its cache entry, then writes the XML to a temporary file
 * and loads that file. The assertions then read root attributes, the nested day, slot and session
 * lists, speakers and sponsors, and the look-ups by id, name and speaker.
 */
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using AgenderCore.Framework;
using Xunit;

namespace Tests
{
    public class ConferenceTests
    {
        /// <summary>ContentReader adds onto one static instance: each test starts it afresh.</summary>
        public static void Reset()
        {
            // Reflection reaches the private static field and sets it to null. The
            // "ConferenceData" cache entry is removed as well, so the next Load starts from
            // nothing.
            typeof(ContentReader).GetField("_conferenceInfo", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
            if (HttpRuntime.Cache != null) HttpRuntime.Cache.Remove("ConferenceData");
        }

        private static ConferenceInfo Load(string xml)
        {
            Reset();
            // GetTempFileName creates an empty file with a unique name, which the XML then
            // overwrites.
            var file = Path.GetTempFileName();
            File.WriteAllText(file, xml);
            return ContentReader.Load(file);
        }

        /// <summary>
        /// Speaker P1 has sessions on both days (a1 and b1). Session a2 names its speaker as "p2"
        /// in lower case, against the Speaker Id "P2". The root has no Description attribute, and
        /// neither does the Tue slot, so both are expected to load as null.
        /// </summary>
        private const string Small = @"<Agender Conference='C' Date='D' Location='L'>
  <Days><Day Date='Mon'><TimeSlots>
    <TimeSlot Time='9' Description='T'>
      <Session><Id>a1</Id><Title>One</Title><Speaker>P1</Speaker><Room>R</Room><Track>K</Track><Abstract>X</Abstract></Session>
      <Session><Id>a2</Id><Title>Two</Title><Speaker>p2</Speaker><Room>R</Room><Track>K</Track><Abstract>X</Abstract></Session>
    </TimeSlot></TimeSlots></Day>
    <Day Date='Tue'><TimeSlots><TimeSlot Time='10'>
      <Session><Id>b1</Id><Title>Three</Title><Speaker>P1</Speaker><Room>R</Room><Track>K</Track><Abstract>X</Abstract></Session>
    </TimeSlot></TimeSlots></Day></Days>
  <Speakers><Speaker Id='P1' Name='Ann Lee'><Bio>Bio one</Bio></Speaker><Speaker Id='P2' Name='Bo'><Bio>Bio two</Bio></Speaker></Speakers>
  <Sponsors><Sponsor Name='S' Picture='s.png' Url='u' /></Sponsors>
</Agender>";

        [Fact]
        public void LoadReadsAttributesAndNestedLists()
        {
            var conference = Load(Small);
            Assert.Equal("C", conference.Conference);
            Assert.Null(conference.Description);
            Assert.Equal(new[] { "Mon", "Tue" }, conference.Days.Select(d => d.Date));
            Assert.Null(conference.Days[1].TimeSlots[0].Description);
            Assert.Equal(new[] { "One", "Two" }, conference.Days[0].TimeSlots[0].Sessions.Select(s => s.Title));
            Assert.Equal("Bio two", conference.Speakers[1].Bio);
            Assert.Equal("s.png", conference.Sponsors[0].Picture);
        }

        [Fact]
        public void LookUpsIgnoreCaseAndGiveNothingOnNoMatch()
        {
            var conference = Load(Small);
            // "B1" finds session b1 and "p2" finds speaker P2, so id matching ignores case. The
            // full name "ann LEE" matches "Ann Lee", but the partial "Ann" gives null, so a name
            // has to match whole.
            Assert.Equal("Three", conference.GetSessionById("B1").Title);
            Assert.Null(conference.GetSessionById("zz"));
            Assert.Equal("Bo", conference.GetSpeakerById("p2").Name);
            Assert.Null(conference.GetSpeakerById("p9"));
            Assert.Equal("P1", conference.GetSpeakerByName("ann LEE").Id);
            Assert.Null(conference.GetSpeakerByName("Ann"));
        }

        [Fact]
        public void GetSessionsForSpeakerMatchesTheSessionsSpeaker()
        {
            var conference = Load(Small);
            // "p1" gathers One from Mon and Three from Tue, in document order. "P2" finds Two even
            // though that session writes its speaker as "p2". A session id such as "a1" matches no
            // speaker and yields an empty sequence.
            Assert.Equal(new[] { "One", "Three" }, conference.GetSessionsForSpeaker("p1").Select(s => s.Title));
            Assert.Equal(new[] { "Two" }, conference.GetSessionsForSpeaker("P2").Select(s => s.Title));
            Assert.Empty(conference.GetSessionsForSpeaker("a1"));
        }
    }
}
