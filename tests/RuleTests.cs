/*
 * Runs event parts and their rules against a FakeServer. The tests cover forced pit stops
 * announced at race start and cleared later, or switched off entirely. They cover tyre-change
 * reminders in the pit lane and violations for stops that skip tyres. They check that a part the
 * server ended starts the next part, and that a part started by hand or the last part chains
 * nothing. They also check the commands a lap-count race sends. Assertions follow the lines the
 * server receives and the violations and log text the parts record.
 */
using System;
using System.Linq;
using LFS_RulesController.Rules;
using Xunit;

namespace LFS_RulesController.Tests
{
    public class RuleTests
    {
        /// <summary>
        /// The event as MainWindow builds it, with the qualifying taken out so that the race runs
        /// first.
        /// </summary>
        private static RaceEvent RaceOnly(FakeServer server, CatchingContext context = null)
        {
            RaceEvent raceEvent = new RaceEvent(Connect.To(server, context));
            raceEvent.RemoveEventPart(raceEvent.EventParts[0]);
            return raceEvent;
        }

        [Fact]
        public void ForcedPitstopsAreAnnouncedAtRaceStartAndClearedLater()
        {
            using (FakeServer server = new FakeServer())
            {
                CatchingContext context = new CatchingContext();
                RaceOnly(server, context).Start();
                server.Expect("/msg LFS_RC: ForcedPitStopsRule active");
                // Each race start announces the required stops with /rcm and shows them to
                // everyone with /rcm_all.
                server.Send("RaceTrackRaceStart");
                server.Expect("/rcm 2 pitstops required!");
                server.Expect("/rcm_all");
                DateTime announced = DateTime.Now;
                // A second start announces the stops again, but the clearing /rcc_all must still
                // come, and more than 9 seconds after the first announcement. This shows the clear
                // is timed and is not triggered by the next start.
                server.Send("RaceTrackRaceStart");
                server.Expect("/rcm 2 pitstops required!");
                server.Expect("/rcc_all", 15);
                Assert.True(DateTime.Now - announced > TimeSpan.FromSeconds(9));
                Assert.Null(context.Error);
            }
        }

        [Fact]
        public void ForcedPitstopsSwitchedOffTellTheServer()
        {
            using (FakeServer server = new FakeServer())
            {
                RaceEvent raceEvent = RaceOnly(server);
                ((RuleForcedPitstops)raceEvent.EventParts[0].Rules[0]).ForcedPitstops = false;
                raceEvent.Start();
                server.Expect("/mustpit no");
                server.Send("RaceTrackRaceStart");
                server.Expect("/msg LFS_RC: Race  - 1 Hour(s) - STARTS!");
                Assert.DoesNotContain("/rcm 2 pitstops required!", server.Received);
            }
        }

        [Fact]
        public void TyreRuleRemindsInThePitlaneAndReportsStopsWithoutAllTyres()
        {
            using (FakeServer server = new FakeServer())
            {
                CatchingContext context = new CatchingContext();
                RaceEvent raceEvent = RaceOnly(server, context);
                LogRecorder log = LogRecorder.AsDefault();
                RaceEventPart race = raceEvent.EventParts[0];
                raceEvent.Start();
                // Player 8 was never announced with RaceTrackPlayer, so its pit-lane and stop
                // packets are ignored. Player 7's name keeps its space, because a packet value
                // runs up to the next " Name=".
                server.Send("RaceTrackPlayerPitlane PlayerId=8 EventType=EnteredPitlane");
                server.Send("RaceTrackPlayerPitStopBegin PlayerId=8 LapsDone=2");
                server.Send("RaceTrackPlayer PlayerId=7 Playername=^2Max Power");
                server.Send("RaceTrackPlayerPitlane PlayerId=7 EventType=EnteredPitlane");
                // Entering the pit lane sends the reminder text and then shows it to that player
                // by name. Leaving the pit lane clears it for that player.
                server.Expect("/rcm REMEMBER CHANGING TYRES!!!");
                server.Expect("/rcm_ply ^2Max Power");
                server.Send("RaceTrackPlayerPitlane PlayerId=7 EventType=LeftPitlane");
                server.Expect("/rcc_ply ^2Max Power");

                // The stop on lap 10 changes all four tyres and passes. The stop on lap 20 changes
                // only the rear ones, so it alone becomes a violation, recorded with lap 20, that
                // player and the tyre rule.
                server.Send("RaceTrackPlayerPitStopBegin PlayerId=7 FrontWheelsChange=true RearWheelsChange=true LapsDone=10");
                server.Send("RaceTrackPlayerPitStopBegin PlayerId=7 RearWheelsChange=true LapsDone=20");
                Wait.Until(() => log.Text.Contains("violation received in RaceEvent: ForcedTyresChangeRule"), "not logged");
                RuleViolation violation = Assert.Single(race.Violations);
                Assert.Equal(20, violation.Lap);
                Assert.Equal("^2Max Power", violation.Player.Name);
                Assert.IsType<RuleForcedTyreChanges>(violation.ViolatedRule);
                Assert.Null(context.Error);
            }
        }

        [Fact]
        public void EndedPartStartsTheNextAndTheLastStartsNone()
        {
            using (FakeServer server = new FakeServer())
            {
                CatchingContext context = new CatchingContext();
                RaceEvent raceEvent = new RaceEvent(Connect.To(server, context));
                // Init points NextPart at the first part. Start runs that part and moves NextPart
                // on to the race.
                raceEvent.Init();
                Assert.Same(raceEvent.EventParts[0], raceEvent.NextPart);
                raceEvent.Start();
                Assert.Same(raceEvent.EventParts[1], raceEvent.NextPart);
                // Each race start during qualifying only repeats the qualifying start message. The
                // race part begins only when RaceTrackRaceEnd arrives, after which there is no
                // next part.
                server.Send("RaceTrackRaceStart");
                server.Send("RaceTrackRaceStart");
                server.Expect("/msg LFS_RC: Qualifying  - 15 Mins - STARTS!");
                server.Expect("/msg LFS_RC: Qualifying  - 15 Mins - STARTS!");
                server.Send("RaceTrackRaceEnd");
                server.Expect("/msg LFS_RC: QUALI-SESSION ENDS!");
                server.Expect("/msg SESSION Testrace PreStart!!!");
                Assert.Same(raceEvent.EventParts[1], raceEvent.RunningPart);
                Assert.Null(raceEvent.NextPart);

                server.Send("RaceTrackRaceStart");
                server.Expect("/msg LFS_RC: Race  - 1 Hour(s) - STARTS!");
                // Stop sends /end. The race ending afterwards must not prestart the race again, so
                // only one Testrace session message is ever sent and the running part stops.
                // Wait.Briefly leaves time for any extra line to arrive.
                raceEvent.Stop();
                server.Expect("/end");
                server.Send("RaceTrackRaceEnd");
                server.Expect("/msg LFS_RC: RACE-SESSION ENDS!");
                Wait.Briefly();
                Assert.Single(server.Received, l => l.StartsWith("/msg SESSION Testrace"));
                Assert.False(raceEvent.RunningPart.IsRunning);
                Assert.Null(context.Error);
            }
        }

        [Fact]
        public void PartNotStartedByTheServerDoesNotChain()
        {
            using (FakeServer server = new FakeServer())
            {
                RaceEvent raceEvent = new RaceEvent(Connect.To(server));
                // The qualifying never received a RaceTrackRaceStart. When its end arrives after
                // StartNextEventPart sent /end, the race is therefore not prestarted.
                raceEvent.Start();
                raceEvent.StartNextEventPart();
                server.Expect("/end");
                server.Send("RaceTrackRaceEnd");
                server.Expect("/msg LFS_RC: QUALI-SESSION ENDS!");
                Wait.Briefly();
                Assert.DoesNotContain("/msg SESSION Testrace PreStart!!!", server.Received);
            }
        }

        [Fact]
        public void LapRaceSendsOnlyItsLaps()
        {
            using (FakeServer server = new FakeServer())
            {
                RaceEvent raceEvent = RaceOnly(server);
                Race race = (Race)raceEvent.EventParts[0];
                // A 12-lap race sends "/qual 0" and "/laps 12" and never an /hours command. Its
                // start message reads "12 Laps".
                race.Type = FullMotion.LiveForSpeed.InSim.LapInfoType.Laps;
                race.HoursOrLaps = 12;
                raceEvent.Start();
                server.Expect("/qual 0");
                server.Expect("/laps 12");
                server.Expect("/msg SESSION Testrace PreStart!!!");
                Assert.DoesNotContain(server.Received, l => l.StartsWith("/hours"));
                server.Send("RaceTrackRaceStart");
                server.Expect("/rcm Race  - 12 Laps - STARTS!");
            }
        }
    }
}
