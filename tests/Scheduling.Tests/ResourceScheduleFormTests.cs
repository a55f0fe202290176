using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EltaRia.BusinessLayer;
using EltaRia.BusinessLayer.Security;
using EltaRia.WindowsUI;
using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule;
using Xunit;
using static Scheduling.Tests.SchedulingTests;

namespace Scheduling.Tests
{
    /// <summary>
    /// The form that a project's Schedule button opens (ProjectEditForm.ShowResourceScheduleForm), built
    /// as the project form builds it, with dates picked in its calendar combos as the drop-down's
    /// calendar enters them: into the combo's text while it is being edited.
    /// </summary>
    public class ResourceScheduleFormTests : IClassFixture<ScheduleFixture>
    {
        private readonly ScheduleFixture _fixture;

        public ResourceScheduleFormTests(ScheduleFixture fixture)
        {
            _fixture = fixture;
            Assert.True(EltaRiaPrincipal.LoginWindows("admin"));
        }

        /// <summary>Enters the combo and puts <paramref name="date"/> into the text it edits.</summary>
        internal static void Pick(UltraCalendarCombo combo, DateTime date)
        {
            combo.Focus();
            Application.DoEvents();
            EditorWithText editor = (EditorWithText)typeof(UltraCalendarCombo)
                .GetProperty("Editor", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(combo, null);
            Assert.True(editor.IsInEditMode);
            editor.TextBox.Text = date.ToShortDateString();
        }

        [Fact]
        public void ADatePickedInAComboStaysAfterLeavingItAndFindsTheResourcesFreeThen()
        {
            DateTime day = DateTime.Today.AddDays(3);
            using (ResourceScheduleForm form = new ResourceScheduleForm(DateTime.Today, DateTime.Today))
            {
                form.Show();
                Application.DoEvents();
                UltraCalendarCombo start = Private<UltraCalendarCombo>(form, "scheduledStartCombo");
                UltraCalendarCombo end = Private<UltraCalendarCombo>(form, "scheduledEndCombo");

                Pick(start, day);
                end.Focus();
                Application.DoEvents();
                Assert.Equal(day, start.Value);
                // With no assignment given, the end follows the start.
                Assert.Equal(day, end.Value);

                Pick(end, day.AddDays(1));
                start.Focus();
                Application.DoEvents();
                Assert.Equal(day, start.Value);
                Assert.Equal(day.AddDays(1), end.Value);

                // Ann, booked today only, is free then.
                BindingSource resources = Private<BindingSource>(form, "resourceBindingSource");
                Assert.Contains(resources.Cast<ResourceInfo>(), r => r.Id == _fixture.Ann.Id);
            }
        }

        [Fact]
        public void WithoutPreferredDatesTheFormOffersTodayInWorkingHours()
        {
            using (ResourceScheduleForm form = new ResourceScheduleForm())
            {
                form.Show();
                Application.DoEvents();
                Assert.Equal(DateTime.Today, Private<UltraCalendarCombo>(form, "scheduledStartCombo").Value);
                Assert.Equal(DateTime.Today, Private<UltraCalendarCombo>(form, "scheduledEndCombo").Value);
                Practice practice = Practice.GetPractice();
                Assert.Equal(practice.ResourceStart, Private<ComboBox>(form, "scheduledStartTimeCombo").SelectedValue);
                Assert.Equal(practice.ResourceEnd, Private<ComboBox>(form, "scheduledEndTimeCombo").SelectedValue);
            }
        }

        [Fact]
        public void AnAssignmentOpenedShowsItsTimes()
        {
            // As a double click on the project form's resource row opens it.
            ProjectResource booking = Project.GetProject(_fixture.Audit.Id).Resources.Cast<ProjectResource>().Single();
            DateTime start = Convert.ToDateTime(booking.ScheduledStart + " " + booking.ScheduledTimeStart);
            DateTime end = Convert.ToDateTime(booking.ScheduledEnd + " " + booking.ScheduledTimeEnd);
            using (ResourceScheduleForm form = new ResourceScheduleForm(booking))
            {
                form.Show();
                Application.DoEvents();
                Assert.Equal((int)start.TimeOfDay.TotalMinutes, Private<ComboBox>(form, "scheduledStartTimeCombo").SelectedValue);
                Assert.Equal((int)end.TimeOfDay.TotalMinutes, Private<ComboBox>(form, "scheduledEndTimeCombo").SelectedValue);

                // A new start picked for it stays when the combo is left, and the times with it.
                UltraCalendarCombo startCombo = Private<UltraCalendarCombo>(form, "scheduledStartCombo");
                Pick(startCombo, start.Date.AddDays(1));
                Private<UltraCalendarCombo>(form, "scheduledEndCombo").Focus();
                Application.DoEvents();
                Assert.Equal(start.Date.AddDays(1), Convert.ToDateTime(startCombo.Value).Date);
                Assert.Equal((int)start.TimeOfDay.TotalMinutes, Private<ComboBox>(form, "scheduledStartTimeCombo").SelectedValue);
            }
        }
    }
}
