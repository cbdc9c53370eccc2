/*
 * Drives the main form through its combo boxes, tab control and buttons, then checks what its text
 * boxes, label, list view, picture box and the clipboard hold. xUnit builds a new instance of the
 * class for each test, so every test gets its own freshly shown form and disposes of it at the
 * end. Controls are looked up by their designer names through Find, so a renamed or missing
 * control fails the test with an index error.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace WormholeThingie.Tests
{
    // Each test opens Form_Main on the embedded sample data, as Main does, and works it through
    // its own controls. Under Mono the clipboard only reads back once the form is shown.
    public class FormMainTests : IDisposable
    {
        Form_Main Form = new Form_Main();

        public FormMainTests()
        {
            Form.Show();
        }

        public void Dispose()
        {
            // Closes and frees the form after each test so that windows don't pile up over the
            // test run.
            Form.Dispose();
        }

        T Find<T>(String Name) where T : Control
        {
            // Searches nested containers, such as tab pages and group boxes, and takes the first
            // match; the cast throws if the control has another type.
            return (T)Form.Controls.Find(Name, true)[0];
        }

        [Fact]
        public void StartFillsBothComboBoxesAndShowsTheFirstOfEach()
        {
            ComboBox Wormholes = Find<ComboBox>("ComboBox_WormholeName");
            ComboBox Loci = Find<ComboBox>("ComboBox_Locus");
            // Checks both the count and the last entry, so a list that is cut short or loaded in
            // another order fails.
            Assert.Equal(12, Wormholes.Items.Count);
            Assert.Equal("Z142", Wormholes.Items[11]);
            Assert.Equal(12, Loci.Items.Count);
            Assert.Equal("J192030", Loci.Items[11]);
            // The first entry of each list is selected at start, and its details are filled in
            // without any user action.
            Assert.Equal("A239", Wormholes.SelectedItem);
            Assert.Equal("8", Find<TextBox>("TextBox_TargetSystemClass").Text);
            Assert.Equal("J100015", Loci.SelectedItem);
            Assert.Equal("31000001", Find<TextBox>("TextBox_SystemID").Text);
        }

        [Fact]
        public void WormholeInfoShowsTheTypeChosen()
        {
            ComboBox Wormholes = Find<ComboBox>("ComboBox_WormholeName");
            Label LeadsTo = Find<Label>("Label_LeadsTo");

            // Z142 targets class 9, which the label shows in red as a 0.0 system; masses and
            // lifetime come with grouped digits and units.
            Wormholes.SelectedItem = "Z142";
            Assert.Equal("9", Find<TextBox>("TextBox_TargetSystemClass").Text);
            Assert.Equal("This wormhole leads into a 0.0 system.", LeadsTo.Text);
            Assert.Equal(Color.Red, LeadsTo.ForeColor);
            Assert.Equal("1,350,000,000 kg", Find<TextBox>("TextBox_MaxJumpableMass").Text);
            Assert.Equal("3,000,000,000 kg", Find<TextBox>("TextBox_MaxMassCapacity").Text);
            Assert.Equal("0 kg", Find<TextBox>("TextBox_MassRegeneration").Text);
            Assert.Equal("24 hours", Find<TextBox>("TextBox_MaxStabilityWindow").Text);

            // Class 4 gives black text and the class name in the sentence, so both the colour and
            // the wording follow the target class.
            Wormholes.SelectedItem = "M609";
            Assert.Equal("This wormhole leads into a class 4 unknown space system (dangerous unknown).", LeadsTo.Text);
            Assert.Equal(Color.Black, LeadsTo.ForeColor);
            Assert.Equal("16 hours", Find<TextBox>("TextBox_MaxStabilityWindow").Text);

            Wormholes.SelectedItem = "S804";
            Assert.Equal("This wormhole leads into a class 6 unknown space system (deadly unknown).", LeadsTo.Text);

            // K162 has no single target, so every value field shows N/A instead of a number.
            Wormholes.SelectedItem = "K162";
            Assert.Equal("This wormhole type is always the destination of another wormhole type.", LeadsTo.Text);
            Assert.Equal("N/A", Find<TextBox>("TextBox_TargetSystemClass").Text);
            Assert.Equal("N/A", Find<TextBox>("TextBox_MaxJumpableMass").Text);
            Assert.Equal("N/A", Find<TextBox>("TextBox_MaxStabilityWindow").Text);
        }

        [Fact]
        public void CopyWormholeInfoPutsItsSummaryOnTheClipboard()
        {
            ComboBox Wormholes = Find<ComboBox>("ComboBox_WormholeName");
            Button Copy = Find<Button>("Button_CopyToClipboardTab1");
            String NL = Environment.NewLine;

            Wormholes.SelectedItem = "Z142";
            Copy.PerformClick();
            // The summary shortens masses to millions, for example 1,350,000,000 kg to 1,350M kg,
            // and ends every line, the last included, with a newline.
            Assert.Equal("Wormhole: Z142" + NL + "Destination: 0.0 (Class 9)" + NL + "Mass Allowed: 1,350M kg" + NL
                + "Mass Quota: 3,000M kg" + NL + "Mass Regeneration: 0M kg" + NL + "Max. Lifetime: 24 hours" + NL, Clipboard.GetText());

            Wormholes.SelectedItem = "K162";
            Copy.PerformClick();
            // For K162 the summary drops all value lines and keeps only the name and the label's
            // sentence.
            Assert.Equal("Wormhole: K162" + NL + "This wormhole type is always the destination of another wormhole type." + NL, Clipboard.GetText());
        }

        [Fact]
        public void UnknownSystemInfoShowsTheSystemAndItsAnomaly()
        {
            ComboBox Loci = Find<ComboBox>("ComboBox_Locus");
            GroupBox Bonuses = Find<GroupBox>("GroupBox_AnomalyBonuses");
            PictureBox Picture = Find<PictureBox>("PictureBox_Anomaly");
            ListView Rows = Find<ListView>("ListView_AnomalyBonuses");
            Find<TabControl>("TabControl_Main").SelectedIndex = 1;

            Loci.SelectedItem = "J140235";
            Assert.Equal("31000007", Find<TextBox>("TextBox_SystemID").Text);
            Assert.Equal("21000004", Find<TextBox>("TextBox_ConstellationID").Text);
            Assert.Equal("11000004", Find<TextBox>("TextBox_RegionID").Text);
            Assert.Equal("4 (Dangerous Unknown Space)", Find<TextBox>("TextBox_Class").Text);
            Assert.Equal("Magnetar", Find<TextBox>("TextBox_AnomalyName").Text);
            // Rows 0 and 4 both show a plus sign yet differ in colour, so the colour does not
            // follow the sign alone.
            Assert.Equal(14, Rows.Items.Count);
            Assert.Equal("Missile Explosion Radius", Rows.Items[0].Text);
            Assert.Equal("+36%", Rows.Items[0].SubItems[1].Text);
            Assert.Equal(Color.Red, Rows.Items[0].ForeColor);
            Assert.Equal("Energy Turret Damage", Rows.Items[4].Text);
            Assert.Equal("+72%", Rows.Items[4].SubItems[1].Text);
            Assert.Equal(Color.Green, Rows.Items[4].ForeColor);
            // The group box title is built from the system class and the anomaly name.
            Assert.Equal("Attributes Modified By Class 4 Magnetar Anomaly", Bonuses.Text);
            Assert.True(Bonuses.Visible);

            // Every anomaly has its own picture.
            foreach (String Name in new[] { "J101524", "J110145", "J121932", "J140235", "J155242", "J174618" })
            {
                Loci.SelectedItem = Name;
                Assert.NotNull(Picture.Image);
            }

            // The loop above left rows in the list, so this checks that choosing a system without
            // an anomaly clears the list and hides the group.
            Loci.SelectedItem = "J192030";
            Assert.Equal("6 (Deadly Unknown Space)", Find<TextBox>("TextBox_Class").Text);
            Assert.Equal("None", Find<TextBox>("TextBox_AnomalyName").Text);
            Assert.False(Bonuses.Visible);
            Assert.Empty(Rows.Items);
        }

        [Fact]
        public void CopyUnknownSystemInfoAndAttributeDataPutTheirTextsOnTheClipboard()
        {
            String NL = Environment.NewLine;
            Find<TabControl>("TabControl_Main").SelectedIndex = 1;
            Find<ComboBox>("ComboBox_Locus").SelectedItem = "J101524";

            Find<Button>("Button_CopyInfoToClipboardTab2").PerformClick();
            // The info copy has three lines: locus, the class as a bare number, and the anomaly.
            Assert.Equal("Locus Signature: J101524" + NL + "Class: 1" + NL + "Anomaly: Red Giant" + NL, Clipboard.GetText());

            Find<Button>("Button_CopyAttribsToClipboardTab2").PerformClick();
            // The attribute copy repeats anomaly and class, then a header with a trailing space,
            // then one name: value line per attribute.
            Assert.Equal("Anomaly: Red Giant" + NL + "Class: 1" + NL + "Attributes: " + NL + "Heat Damage: +15%" + NL
                + "Overload Bonus: +30%" + NL + "Smart Bomb Range: +30%" + NL + "Smart Bomb Damage: +30%" + NL, Clipboard.GetText());
        }
    }
}
