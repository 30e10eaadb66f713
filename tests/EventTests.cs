/*
 * Checks the design-time surface of RaceEvent. Its type converters must expose the event parts,
 * each part's rules and each rule's settings the way a property grid reads them. The rules
 * collection editor, driven through its own form, must add and remove rules. Each test then starts
 * the event and checks that the edits change what is sent to the server and which rules run.
 */
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using LFS_RulesController.Rules;
using Xunit;

namespace LFS_RulesController.Tests
{
    public class EventTests
    {
        /// <summary>
        /// Reads properties the way a property grid does: through the TypeConverter of the value,
        /// not through reflection on its type.
        /// </summary>
        private static PropertyDescriptorCollection Expand(object value)
        {
            return TypeDescriptor.GetConverter(value).GetProperties(value);
        }

        [Fact]
        public void ConfigurationListsThePartsAndSendsTheEditedValue()
        {
            using (FakeServer server = new FakeServer())
            {
                RaceEvent raceEvent = new RaceEvent(Connect.To(server));
                PropertyDescriptorCollection parts = Expand(raceEvent.EventParts);
                // The default event has two parts, Qualifying and then Testrace. The race part
                // lists one property per rule, named by rule rather than by index.
                Assert.Equal(new[] { "Qualifying", "Testrace" }, parts.Cast<PropertyDescriptor>().Select(p => p.DisplayName));

                object race = parts[1].GetValue(raceEvent.EventParts);
                object rules = Expand(race)["Rules"].GetValue(race);
                Assert.Equal(new[] { "ForcedPitRule", "ForcedTyresChangeRule" }, Expand(rules).Cast<PropertyDescriptor>().Select(p => p.DisplayName));
                object rule = Expand(rules)[0].GetValue(rules);
                Assert.Contains("NumberOfForcedPitstops", Expand(rule).Cast<PropertyDescriptor>().Select(p => p.Name));

                object qualifying = parts[0].GetValue(raceEvent.EventParts);
                // Setting DurationInMinutes through the descriptor must reach the part, so Start
                // sends "/qual 20" instead of the default duration.
                Expand(qualifying)["DurationInMinutes"].SetValue(qualifying, 20);
                raceEvent.Start();
                server.Expect("/laps 5");
                server.Expect("/qual 20");
                server.Expect("/msg SESSION Qualifying PreStart!!!");
            }
        }

        [Fact]
        public void EditorAddsARuleThatRunsWithThePart()
        {
            using (FakeServer server = new FakeServer())
            {
                RaceEvent raceEvent = new RaceEvent(Connect.To(server));
                LogRecorder log = LogRecorder.AsDefault();
                RaceEventPart qualifying = raceEvent.EventParts[0];
                UITypeEditor editor = (UITypeEditor)TypeDescriptor.GetEditor(qualifying.Rules, typeof(UITypeEditor));
                // The callback runs the editor's form like a user would. Picking index 1 in the
                // rule-type box and pressing Add and then OK leaves the qualifying part with
                // exactly one tyre-change rule.
                EditorContext context = new EditorContext(qualifying, form =>
                {
                    ComboBox types = EditorContext.Find<ComboBox>(form, c => true);
                    types.SelectedIndex = 1;
                    EditorContext.Find<Button>(form, b => b.Text == "Add").PerformClick();
                    EditorContext.Find<Button>(form, b => b.Text == "OK").PerformClick();
                });
                editor.EditValue(context, context, qualifying.Rules);
                Assert.IsType<RuleForcedTyreChanges>(Assert.Single(qualifying.Rules.Cast<Rule>()));

                // The added rule is announced when the part starts. A pit stop that changes only
                // the front wheels then counts as a violation and is logged to the default
                // channel.
                raceEvent.Start();
                server.Expect("/msg LFS_RC: ForcedTyreChangesRule active");
                server.Send("RaceTrackPlayer PlayerId=3 Playername=Ann");
                server.Send("RaceTrackPlayerPitStopBegin PlayerId=3 FrontWheelsChange=true");
                Wait.Until(() => log.Text.Contains("violation received in RaceEvent: ForcedTyresChangeRule"), "not logged");
            }
        }

        [Fact]
        public void EditorRemovesARuleSoThePartNoLongerRunsIt()
        {
            using (FakeServer server = new FakeServer())
            {
                RaceEvent raceEvent = new RaceEvent(Connect.To(server));
                RaceEventPart race = raceEvent.EventParts[1];
                // With the qualifying removed, the race becomes the first part. Removing list
                // entry 0, the forced pit rule, leaves only the tyre rule, so Start must not
                // announce forced pit stops.
                raceEvent.RemoveEventPart(raceEvent.EventParts[0]);
                UITypeEditor editor = (UITypeEditor)TypeDescriptor.GetEditor(race.Rules, typeof(UITypeEditor));
                EditorContext context = new EditorContext(race, form =>
                {
                    ListBox list = EditorContext.Find<ListBox>(form, c => true);
                    list.SelectedIndex = 0;
                    EditorContext.Find<Button>(form, b => b.Text == "Remove").PerformClick();
                    EditorContext.Find<Button>(form, b => b.Text == "OK").PerformClick();
                });
                editor.EditValue(context, context, race.Rules);
                Assert.IsType<RuleForcedTyreChanges>(Assert.Single(race.Rules.Cast<Rule>()));

                raceEvent.Start();
                server.Expect("/msg LFS_RC: ForcedTyreChangesRule active");
                server.Expect("/msg SESSION Testrace PreStart!!!");
                Assert.DoesNotContain("/msg LFS_RC: ForcedPitStopsRule active", server.Received);
            }
        }
    }
}
