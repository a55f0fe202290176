using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EltaRia.BusinessLayer;
using EltaRia.BusinessLayer.Admin;
using EltaRia.BusinessLayer.Security;
using Csla;
using Csla.Validation;
using Xunit;

namespace ClientsTests
{
	/// <summary>
	/// A fresh practice database (the test config's catalog), made through EltaRiaDatabase as the
	/// practice wizard does, with a project type and a resource position in its admin lists.
	/// </summary>
	public class PracticeFixture
	{
		public readonly int TypeId;
		public readonly int PositionId;

		public PracticeFixture()
		{
			SqlConnectionStringBuilder practice = new SqlConnectionStringBuilder(Database.SWConnection);
			string master = EltaRiaDatabase.BuildConnectionString(practice.DataSource, practice.InitialCatalog,
				practice.UserID, practice.Password, false, true);
			if (DatabaseList.GetDatabaseList(master).Any(d => string.Equals(d.Name, practice.InitialCatalog, StringComparison.OrdinalIgnoreCase)))
			{
				using (SqlConnection cn = new SqlConnection(master))
				using (SqlCommand cm = new SqlCommand("DROP DATABASE [" + practice.InitialCatalog + "]", cn))
				{
					cn.Open();
					cm.ExecuteNonQuery();
				}
			}
			new EltaRiaDatabase().CreateDatabase(Database.SWConnection);
			Assert.True(EltaRiaPrincipal.LoginWindows("admin"));
			Practice row = Practice.NewPractice();
			row.PracticeName = "Clients";
			row.Save();

			ProjectTypes types = ProjectTypes.GetProjectTypes();
			ProjectType type = (ProjectType)((IBindingList)types).AddNew();
			type.Description = "Audit";
			// Only projects of client-schedulable types are in the project list.
			type.IsClientSchedulable = true;
			types.Save();
			ProjectTypeList.InvalidateCache();
			TypeId = ProjectTypeList.GetList().Single(t => t.Value == "Audit").Key;

			ResourcePositions positions = ResourcePositions.GetResourcePositions();
			((ResourcePosition)((IBindingList)positions).AddNew()).Description = "Senior";
			positions.Save();
			ResourcePositionList.InvalidateCache();
			PositionId = ResourcePositionList.GetList().Single(p => p.Value == "Senior").Key;
		}
	}

	/// <summary>
	/// The jobs of ClientEditForm, ProjectEditForm, ResourceEditForm with its ProjectAssignmentForm,
	/// ScheduleForm and the list views, through the business objects as those forms join them: each
	/// form opens an edit level on its object, saves a clone after ApplyEdit, and the list views
	/// read the lists again.
	/// </summary>
	public class ClientProjectResourceFormTests : IClassFixture<PracticeFixture>
	{
		private readonly PracticeFixture _fixture;

		public ClientProjectResourceFormTests(PracticeFixture fixture)
		{
			_fixture = fixture;
			Assert.True(EltaRiaPrincipal.LoginWindows("admin"));
		}

		/// <summary>The save of the edit forms: a clone of the edited object, edit applied, saved.</summary>
		private static T SaveAsTheFormDoes<T>(T edited) where T : BusinessBase<T>
		{
			T clone = edited.Clone();
			clone.ApplyEdit();
			T saved = clone.Save();
			saved.BeginEdit();
			return saved;
		}

		private static Client NewClient(string code, string name)
		{
			Client client = Client.NewClient();
			client.BeginEdit();
			client.Code = code;
			client.Name = name;
			client.Email = code + "@example.com";
			return SaveAsTheFormDoes(client);
		}

		private static Resource NewResource(string code, int positionId, bool schedulable)
		{
			Resource resource = Resource.NewResource();
			resource.BeginEdit();
			resource.Code = code;
			resource.FirstName = "Ann";
			resource.LastName = code;
			resource.PositionId = positionId;
			resource.Schedulable = schedulable;
			return SaveAsTheFormDoes(resource);
		}

		[Fact]
		public void ClientIsCreatedListedEditedAndRefusedWithoutAName()
		{
			Client client = Client.NewClient();
			client.BeginEdit();
			client.Code = "C100";
			client.Email = "c100@example.com";
			// OK with the name empty shows the client's broken rules instead of saving.
			Assert.Equal(new[] { "Name" }, client.BrokenRulesCollection.Cast<BrokenRule>().Select(r => r.Property));
			client.Name = "Gamma Ltd";
			// Set by the CSV import; the form does not show it.
			client.WebSite = "gamma.example.com";
			Assert.Empty(client.BrokenRulesCollection.Cast<BrokenRule>());
			client = SaveAsTheFormDoes(client);

			Assert.Contains(ClientList.GetClientList("allClients").Cast<ClientInfo>(), c => c.Id == client.Id && c.Name == "Gamma Ltd");
			Assert.Contains(ClientList.GetClientList("withoutProjects").Cast<ClientInfo>(), c => c.Id == client.Id);

			// Double-click in the list: the form gets the client by the row's id.
			Client edited = Client.GetClient(client.Id);
			edited.BeginEdit();
			edited.City = "Leeds";
			edited.Name = "Gamma Limited";
			SaveAsTheFormDoes(edited);
			ClientInfo listed = ClientList.GetClientList("allClients").Cast<ClientInfo>().Single(c => c.Id == client.Id);
			Assert.Equal("Gamma Limited", listed.Name);
			Assert.Equal("Leeds", Client.GetClient(client.Id).City);
			Assert.Equal("gamma.example.com", Client.GetClient(client.Id).WebSite);
		}

		[Fact]
		public void ProjectIsCreatedForAClientAndListed()
		{
			Client client = NewClient("C200", "Delta plc");
			Resource inCharge = NewResource("R200", _fixture.PositionId, true);

			Project project = Project.NewProject();
			project.BeginEdit();
			// OK without a client shows the project's broken rules instead of saving.
			Assert.Contains(project.BrokenRulesCollection.Cast<BrokenRule>(), r => r.Property == "ClientId");
			project.ClientId = client.Id;
			project.TypeId = _fixture.TypeId;
			// The client and the type name the project; the name typed after them stands.
			Assert.Equal("Delta plc_Audit", project.Name);
			project.Name = "Delta audit";
			project.InChargeId = inCharge.Id;
			project.PreferredStart = DateTime.Today.ToShortDateString();
			project.PreferredEnd = DateTime.Today.AddDays(5).ToShortDateString();
			Assert.Empty(project.BrokenRulesCollection.Cast<BrokenRule>());
			project = SaveAsTheFormDoes(project);

			Assert.Contains(ProjectList.GetProjectList().Cast<ProjectInfo>(), p => p.Id == project.Id && p.ClientId == client.Id && p.Name == "Delta audit");
			Assert.Contains(ClientList.GetClientList("withProjects").Cast<ClientInfo>(), c => c.Id == client.Id);
			Assert.DoesNotContain(ClientList.GetClientList("withoutProjects").Cast<ClientInfo>(), c => c.Id == client.Id);
		}

		[Fact]
		public void ResourceIsAssignedToAProjectAndAClashIsSeen()
		{
			Client client = NewClient("C300", "Epsilon");
			Resource resource = NewResource("R300", _fixture.PositionId, true);
			Project project = Project.NewProject();
			project.ClientId = client.Id;
			project.Name = "Epsilon review";
			project.TypeId = _fixture.TypeId;
			project.InChargeId = resource.Id;
			project.PreferredStart = DateTime.Today.ToShortDateString();
			project.PreferredEnd = DateTime.Today.AddDays(5).ToShortDateString();
			project = project.Save();

			DateTime start = DateTime.Today.AddHours(8), end = DateTime.Today.AddDays(1).AddHours(17);
			Assert.False(resource.Assignments.HasConflicts(start, end));
			resource.Assignments.AssignTo(project.Id, start, end, resource.Id);
			resource = SaveAsTheFormDoes(resource);

			Assert.Equal(resource.Id, Project.GetProject(project.Id).Resources.Cast<ProjectResource>().Single().ResourceId);
			Resource fetched = Resource.GetResource(resource.Id);
			// ResourceEditForm's rate box reads Rate, which hands the resource to its lists.
			Assert.Equal(0, fetched.Rate);
			Assert.Equal(project.Id, fetched.Assignments.Cast<ResourceAssignment>().Single().ProjectId);
			Assert.True(fetched.Assignments.HasConflicts(start.AddHours(2), end));
			Assert.Throws<InvalidOperationException>(() => fetched.Assignments.AssignTo(project.Id, start, end, resource.Id));
		}

		/// <summary>
		/// The resource form's Schedule and Remove on a project whose scheduled dates were cleared: the
		/// project keeps its empty dates, as its own rule reads them (start earliest, end latest).
		/// </summary>
		[Fact]
		public void AssignmentOfAProjectWithoutScheduledDatesIsAddedAndRemoved()
		{
			Resource resource = NewResource("R310", _fixture.PositionId, true);
			Project project = Project.NewProject();
			project.ClientId = NewClient("C310", "Omicron").Id;
			project.TypeId = _fixture.TypeId;
			project.InChargeId = resource.Id;
			project.Resources.Assign(resource.Id, DateTime.Today.AddHours(8), DateTime.Today.AddHours(17));
			project = project.Save();
			project.BeginEdit();
			project.ScheduledStart = "";
			project.ScheduledEnd = "";
			SaveAsTheFormDoes(project);

			Resource edited = Resource.GetResource(resource.Id);
			edited.BeginEdit();
			ResourceAssignment first = edited.Assignments.Cast<ResourceAssignment>().Single();
			edited.Assignments.AssignTo(project.Id, DateTime.Today.AddDays(1).AddHours(8), DateTime.Today.AddDays(1).AddHours(17), resource.Id);
			edited.Assignments.Remove(project.Id, first.ScheduledStart, first.ScheduledEnd);
			Assert.Equal(DateTime.Today.AddDays(1).ToShortDateString(), edited.Assignments.Cast<ResourceAssignment>().Single().ScheduledStart);
			Assert.Equal("", Project.GetProject(project.Id).ScheduledStart);
			Assert.Equal("", Project.GetProject(project.Id).ScheduledEnd);
		}

		[Fact]
		public void ScheduleEntryIsAddedToTheProjectAndMovedByItsTimeId()
		{
			Client client = NewClient("C400", "Zeta");
			Resource resource = NewResource("R400", _fixture.PositionId, true);
			Project project = Project.NewProject();
			project.ClientId = client.Id;
			project.Name = "Zeta tax";
			project.TypeId = _fixture.TypeId;
			project.InChargeId = resource.Id;
			project.PreferredStart = DateTime.Today.ToShortDateString();
			project.PreferredEnd = DateTime.Today.AddDays(5).ToShortDateString();
			project = project.Save();

			DateTime start = DateTime.Today.AddDays(1).AddHours(9), end = DateTime.Today.AddDays(1).AddHours(17);
			Project scheduled = Project.GetProject(project.Id);
			scheduled.Resources.Assign(resource.Id, start, end);
			scheduled.Save();
			ProjectResource entry = Project.GetProject(project.Id).Resources.Cast<ProjectResource>().Single();
			Assert.Equal(start, Convert.ToDateTime(entry.ScheduledStart + " " + entry.ScheduledTimeStart));

			Project moved = Project.GetProject(project.Id);
			ProjectResource item = moved.Resources.GetItem(entry.TimeId);
			item.ScheduledStart = start.AddDays(1).ToString();
			item.ScheduledEnd = end.AddDays(1).ToString();
			moved.Save();
			entry = Project.GetProject(project.Id).Resources.Cast<ProjectResource>().Single();
			Assert.Equal(start.AddDays(1), Convert.ToDateTime(entry.ScheduledStart + " " + entry.ScheduledTimeStart));
			Assert.Equal(end.AddDays(1), Convert.ToDateTime(entry.ScheduledEnd + " " + entry.ScheduledTimeEnd));
		}

		[Fact]
		public void LicensedResourceLimitCountsOnlySchedulableResources()
		{
			int before = ResourceList.CountSchedulable();
			NewResource("R500", _fixture.PositionId, false);
			Assert.Equal(before, ResourceList.CountSchedulable());
			Resource schedulable = NewResource("R501", _fixture.PositionId, true);
			Assert.Equal(before + 1, ResourceList.CountSchedulable());

			schedulable.Schedulable = false;
			SaveAsTheFormDoes(schedulable);
			Assert.Equal(before, ResourceList.CountSchedulable());
		}

		[Fact]
		public void ClientListViewOrdersTheClientsByTheColumnTheViewNames()
		{
			Client late = NewClient("C600", "Aaa late year end");
			late.YearEnd = 12;
			SaveAsTheFormDoes(late);
			Client early = NewClient("C601", "Zzz early year end");
			early.YearEnd = 3;
			SaveAsTheFormDoes(early);

			using (EltaRia.WindowsUI.ClientListControl list = new EltaRia.WindowsUI.ClientListControl())
			{
				Infragistics.Win.UltraWinGrid.UltraGrid grid = list.Controls.OfType<Infragistics.Win.UltraWinGrid.UltraGrid>().Single();
				Func<string[]> codes = () => Enumerable.Range(0, grid.Rows.Count).Select(i => grid.Rows[i].Cells["Code"].Value.ToString())
					.Where(c => c == "C600" || c == "C601").ToArray();
				list.ChangeView("YearEnd");
				Assert.Equal(new[] { "C601", "C600" }, codes());
				list.ChangeView("None");
				Assert.Equal(new[] { "C600", "C601" }, codes());
				// The tree's nodes filter the list; a client without projects is not among those with.
				list.DisplayList("withProjects");
				Assert.Empty(codes());
			}
		}

		/// <summary>A control of a form, by its field name.</summary>
		private static T FormControl<T>(Form form, string name)
		{
			return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
		}

		[Fact]
		public void ClientEditFormShowsTheClientsOwnGroupAndYearEndAndCloses()
		{
			EltaRia.BusinessLayer.Admin.ClientGroups groups = EltaRia.BusinessLayer.Admin.ClientGroups.GetClientGroups();
			EltaRia.BusinessLayer.Admin.ClientGroup group = (EltaRia.BusinessLayer.Admin.ClientGroup)((IBindingList)groups).AddNew();
			group.Code = "G700";
			group.Name = "Group 700";
			groups.Save();
			ClientGroupList.InvalidateCache();

			EltaRia.WindowsUI.ClientEditForm form = new EltaRia.WindowsUI.ClientEditForm(Client.NewClient());
			form.Show();
			Application.DoEvents();
			// A new client takes the year end its combo shows, the first of the list.
			Assert.Equal(YearEndList.DefaultYearEnd(), form.Client.YearEnd);
			Assert.Equal("January", FormControl<ComboBox>(form, "yearEndCombo").Text);
			// No group: no row of the group list is shown, and none is written back.
			Assert.Equal(-1, FormControl<ComboBox>(form, "clientGroupCombo").SelectedIndex);
			form.Close();
			Assert.True(form.IsDisposed);
			Assert.Equal(0, form.Client.ClientGroupId);
		}

		[Fact]
		public void ProjectEditFormKeepsTheChosenClientAndTakesItsPartner()
		{
			Resource partner = NewResource("R800", _fixture.PositionId, true);
			partner.Partner = true;
			SaveAsTheFormDoes(partner);
			Client client = NewClient("C800", "Theta");
			client.PartnerId = partner.Id;
			SaveAsTheFormDoes(client);

			Project project = Project.NewProject();
			using (EltaRia.WindowsUI.ProjectEditForm form = new EltaRia.WindowsUI.ProjectEditForm(project))
			{
				form.Show();
				Application.DoEvents();
				Infragistics.Win.UltraWinGrid.UltraCombo clientCombo = FormControl<Infragistics.Win.UltraWinGrid.UltraCombo>(form, "clientCombo");
				clientCombo.Value = client.Id;
				Application.DoEvents();
				Assert.Equal(partner.Id, project.EngagementPartnerId);
				Assert.Equal(client.Id, project.ClientId);
				Assert.Equal(client.Id, Convert.ToInt32(clientCombo.Value));
			}
		}

		[Fact]
		public void ProjectDateTypedACharacterAtATimeIsKept()
		{
			Project project = Project.NewProject();
			using (EltaRia.WindowsUI.ProjectEditForm form = new EltaRia.WindowsUI.ProjectEditForm(project))
			{
				form.Show();
				FormControl<TabControl>(form, "projectEditTabControl").SelectedIndex = 1;
				form.Activate();
				Application.DoEvents();
				EltaRia.WindowsControls.EltaRiaUltraCalendarCombo start = FormControl<EltaRia.WindowsControls.EltaRiaUltraCalendarCombo>(form, "preferredStartCombo");
				start.Focus();
				Application.DoEvents();
				TextBox box = start.Controls.OfType<TextBox>().Single();
				box.SelectAll();
				DateTime typed = DateTime.Today.AddDays(40);
				foreach (char c in typed.ToShortDateString())
				{
					box.SelectedText = c.ToString();
					Application.DoEvents();
				}
				FormControl<Control>(form, "preferredEndCombo").Focus();
				Application.DoEvents();
				Assert.Equal(typed, Convert.ToDateTime(project.PreferredStart));
				Assert.Equal(typed.ToShortDateString(), start.Text);
			}
		}

		[System.Runtime.InteropServices.DllImport("libX11")]
		private static extern int XSetInputFocus(IntPtr display, IntPtr window, int revertTo, IntPtr time);

		// The tests' display has no window manager: the focus goes to the form as one would put it there.
		private static void FocusOn(Form form)
		{
			XSetInputFocus((IntPtr)typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUIX11")
				.GetField("DisplayHandle", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null), form.Handle, 0, IntPtr.Zero);
		}

		/// <summary>A key as the keyboard brings it: posted to the control, read by the message loop.</summary>
		private static void Press(Control control, Keys key)
		{
			Assembly forms = typeof(Form).Assembly;
			Type msg = forms.GetType("System.Windows.Forms.Msg");
			forms.GetType("System.Windows.Forms.XplatUI").GetMethod("PostMessage", BindingFlags.Static | BindingFlags.NonPublic, null,
				new[] { typeof(IntPtr), msg, typeof(IntPtr), typeof(IntPtr) }, null)
				.Invoke(null, new object[] { control.Handle, Enum.ToObject(msg, 0x0100), (IntPtr)(int)key, IntPtr.Zero });
			Application.DoEvents();
		}

		[System.Runtime.InteropServices.DllImport("libX11")]
		private static extern byte XKeysymToKeycode(IntPtr display, IntPtr keysym);
		[System.Runtime.InteropServices.DllImport("libXtst.so.6")]
		private static extern int XTestFakeKeyEvent(IntPtr display, uint keycode, bool isPress, IntPtr delay);

		// Mono's DoEvents leaves out the message loop's pre-processing of keys, where the form takes its dialog keys (Tab).
		private class PreProcessing : IMessageFilter
		{
			public bool PreFilterMessage(ref Message m)
			{
				Control control = Control.FromHandle(m.HWnd);
				return m.Msg == 0x0100 && control != null && control.PreProcessControlMessage(ref m) == PreProcessControlState.MessageProcessed;
			}
		}

		/// <summary>
		/// A new resource's form as Resources > New opens it, keys read as its loop reads them: Tab from Code into Start Date
		/// selects its text, so a date typed there replaces it and Tab takes it; Shift+Tab from Start Date goes back to Code.
		/// </summary>
		private static void InANewResourceForm(Action<EltaRia.WindowsUI.ResourceEditForm, TextBox, Control> keys)
		{
			IMessageFilter loop = new PreProcessing();
			Application.AddMessageFilter(loop);
			try
			{
				using (EltaRia.WindowsUI.ResourceEditForm form = new EltaRia.WindowsUI.ResourceEditForm(Resource.NewResource()))
				{
					form.Show();
					FocusOn(form);
					for (int i = 0; i < 50 && Form.ActiveForm != form; i++) { System.Threading.Thread.Sleep(20); Application.DoEvents(); }
					keys(form, FormControl<TextBox>(form, "codeTextBox"), FormControl<Control>(form, "startDateCombo"));
				}
			}
			finally
			{
				Application.RemoveMessageFilter(loop);
			}
		}

		[Fact]
		public void DateTypedIntoAStartDateEnteredWithTabIsTaken()
		{
			InANewResourceForm((form, code, start) =>
			{
				code.Focus();
				Press(code, Keys.Tab);
				TextBox box = start.Controls.OfType<TextBox>().Single();
				DateTime typed = new DateTime(2026, 3, 1);
				foreach (char c in typed.ToShortDateString())
				{
					box.SelectedText = c.ToString();
					Application.DoEvents();
				}
				Press(box, Keys.Tab);
				Assert.Equal(typed.ToShortDateString(), form.Resource.StartDate);
			});
		}

		[Fact]
		public void ShiftTabFromAStartDateGoesBackToTheControlBefore()
		{
			InANewResourceForm((form, code, start) =>
			{
				start.Focus();
				Application.DoEvents();
				IntPtr display = (IntPtr)typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUIX11")
					.GetField("DisplayHandle", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
				// Shift held around Tab, as the keyboard types it.
				foreach (int[] key in new[] { new[] { 0xffe1, 1 }, new[] { 0xff09, 1 }, new[] { 0xff09, 0 }, new[] { 0xffe1, 0 } })
				{
					XTestFakeKeyEvent(display, XKeysymToKeycode(display, (IntPtr)key[0]), key[1] == 1, IntPtr.Zero);
					System.Threading.Thread.Sleep(50);
					Application.DoEvents();
				}
				Assert.True(code.Focused, "focused: " + form.ActiveControl);
			});
		}

		[Fact]
		public void EscapeInAProjectDatesOpenCalendarLeavesItsOtherDates()
		{
			string day = new DateTime(2026, 12, 14).ToShortDateString();
			Project project = Project.NewProject();
			project.ClientId = NewClient("C980", "Nu").Id;
			project.TypeId = _fixture.TypeId;
			project.InChargeId = NewResource("R980", _fixture.PositionId, true).Id;
			project.PreferredStart = day;
			project.PreferredEnd = day;
			project = project.Save();

			// As the Projects view opens it, on its Dates tab.
			using (EltaRia.WindowsUI.ProjectEditForm form = new EltaRia.WindowsUI.ProjectEditForm(Project.GetProject(project.Id)))
			{
				form.Show();
				FormControl<TabControl>(form, "projectEditTabControl").SelectedIndex = 1;
				FocusOn(form);
				for (int i = 0; i < 50 && Form.ActiveForm != form; i++) { System.Threading.Thread.Sleep(20); Application.DoEvents(); }
				EltaRia.WindowsControls.EltaRiaUltraCalendarCombo start = FormControl<EltaRia.WindowsControls.EltaRiaUltraCalendarCombo>(form, "preferredStartCombo");
				start.Focus();
				start.DroppedDown = true;
				Application.DoEvents();
				Press(start.Controls.OfType<TextBox>().Single(), Keys.Escape);
				Assert.False(start.DroppedDown);
				Assert.Equal(day, form.Project.PreferredEnd);
			}
		}

		/// <summary>
		/// Apply saves the project and sets the Resources tab's binding source to none, then to the saved
		/// project's list: the grid still shows the assigned resource in the same columns.
		/// </summary>
		[Fact]
		public void ProjectEditFormApplyKeepsTheAssignedResourceShown()
		{
			Client client = NewClient("C900", "Iota");
			Resource resource = NewResource("R900", _fixture.PositionId, true);
			Project project = Project.NewProject();
			project.ClientId = client.Id;
			project.Name = "Iota audit";
			project.TypeId = _fixture.TypeId;
			project.InChargeId = resource.Id;
			project.Resources.Assign(resource.Id, DateTime.Today, DateTime.Today.AddDays(1));
			project = project.Save();

			using (EltaRia.WindowsUI.ProjectEditForm form = new EltaRia.WindowsUI.ProjectEditForm(Project.GetProject(project.Id)))
			{
				form.Show();
				Application.DoEvents();
				DataGridView view = FormControl<Control>(form, "resourceGrid").Controls.OfType<DataGridView>().Single();
				string[] columns = view.Columns.Cast<DataGridViewColumn>().Select(c => c.Name).ToArray();
				Assert.Equal(1, view.RowCount);
				FormControl<Button>(form, "applyButton").PerformClick();
				Application.DoEvents();
				Assert.Equal(columns, view.Columns.Cast<DataGridViewColumn>().Select(c => c.Name).ToArray());
				Assert.Equal(1, view.RowCount);
			}
		}

		/// <summary>
		/// The Invoices tab of a new project, and of the project saved by Apply: an invoice added
		/// (as Add does after its dialog) is counted in the Total shown at once. Likewise a resource
		/// scheduled on its Resources tab past the project's scheduled end moves that end.
		/// </summary>
		[Fact]
		public void InvoiceOrResourceAddedToANewOrAppliedProjectIsInItsTotalOrDates()
		{
			Resource resource = NewResource("R970", _fixture.PositionId, true);
			Project project = Project.NewProject();
			using (EltaRia.WindowsUI.ProjectEditForm form = new EltaRia.WindowsUI.ProjectEditForm(project))
			{
				form.Show();
				Application.DoEvents();
				TextBox total = FormControl<TextBox>(form, "invoiceTotalTextBox");
				form.Project.Invoices.Assign(1, "INV-1", 12.5m, DateTime.Today);
				Application.DoEvents();
				Assert.Equal(12.5m, Convert.ToDecimal(total.Text));
				form.Project.Resources.Assign(resource.Id, DateTime.Today, DateTime.Today.AddDays(2));
				Assert.Equal(DateTime.Today.AddDays(2), Convert.ToDateTime(form.Project.ScheduledEnd).Date);

				project.ClientId = NewClient("C970", "Mu").Id;
				project.TypeId = _fixture.TypeId;
				project.InChargeId = resource.Id;
				FormControl<Button>(form, "applyButton").PerformClick();
				Application.DoEvents();
				form.Project.Invoices.Assign(1, "INV-2", 10m, DateTime.Today);
				Application.DoEvents();
				Assert.Equal(22.5m, Convert.ToDecimal(total.Text));
				form.Project.Resources.Assign(resource.Id, DateTime.Today.AddDays(5), DateTime.Today.AddDays(6));
				Assert.Equal(DateTime.Today.AddDays(6), Convert.ToDateTime(form.Project.ScheduledEnd).Date);
			}
		}

		[Fact]
		public void EmailResourcesFormOpensBeforeAnyResourceTemplateIsMade()
		{
			// The practice has no e-mail templates: the form shows no body, and no template is chosen.
			using (EltaRia.WindowsUI.AttachFilesForm form = new EltaRia.WindowsUI.AttachFilesForm())
			{
				form.Show();
				Application.DoEvents();
				Assert.Equal(0, form.TemplateId);
				Assert.Equal(string.Empty, FormControl<Control>(form, "mailBodyEditor").Text);
			}
		}

		/// <summary>
		/// Attach... of the client e-mail and of Email Resources, a file picked before: the file
		/// dialog closed with Cancel attaches nothing.
		/// </summary>
		[Fact]
		public void AttachCancelledAttachesNothing()
		{
			Project project = Project.NewProject();
			project.ClientId = NewClient("C950", "Kappa").Id;
			string file = System.IO.Path.GetTempFileName();
			Form[] forms = { new EltaRia.WindowsUI.EmailForm(project), new EltaRia.WindowsUI.AttachFilesForm() };
			foreach (Form form in forms)
				using (form)
				using (Timer cancel = new Timer { Interval = 300 })
				{
					form.Show();
					Application.DoEvents();
					FormControl<OpenFileDialog>(form, "attachmentDialog").FileName = file;
					cancel.Tick += (s, e) =>
					{
						foreach (Form open in Application.OpenForms.Cast<Form>().ToArray())
							if (open != form && open.Modal)
								open.Close();
					};
					cancel.Start();
					FormControl<Button>(form, "attachButton").PerformClick();
					Assert.Equal(0, FormControl<CheckedListBox>(form, "attachmentListBox").Items.Count);
				}
		}

		/// <summary>New Project... in the context menu of the Clients view: the project form opens on the client of the active row.</summary>
		[Fact]
		public void NewProjectOfTheClientsViewOpensForTheActiveClient()
		{
			Client client = NewClient("C960", "Lambda");
			int opened = 0;
			using (EltaRia.WindowsUI.MainForm main = new EltaRia.WindowsUI.MainForm())
			using (Timer close = new Timer { Interval = 300 })
			{
				typeof(EltaRia.WindowsUI.MainForm).GetMethod("ShowListControl", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(main, new object[] { "Clients" });
				EltaRia.WindowsUI.ClientListControl list = FormControl<Control>(main, "mainPanel").Controls.OfType<EltaRia.WindowsUI.ClientListControl>().Single();
				Infragistics.Win.UltraWinGrid.UltraGrid grid = list.Controls.OfType<Infragistics.Win.UltraWinGrid.UltraGrid>().Single();
				grid.ActiveRow = Enumerable.Range(0, grid.Rows.Count).Select(i => grid.Rows[i]).Single(r => r.Cells["Code"].Value.ToString() == "C960");
				close.Tick += (s, e) =>
				{
					foreach (EltaRia.WindowsUI.ProjectEditForm form in Application.OpenForms.OfType<EltaRia.WindowsUI.ProjectEditForm>().ToArray())
					{
						opened = form.Project.ClientId;
						form.Close();
					}
				};
				close.Start();
				grid.ContextMenuStrip.Items["newProjectMenu"].PerformClick();
			}
			Assert.Equal(client.Id, opened);
		}

		[Fact]
		public void EditFormsWithoutADateClose()
		{
			Form[] forms = { new EltaRia.WindowsUI.ProjectEditForm(Project.NewProject()), new EltaRia.WindowsUI.ResourceEditForm(Resource.NewResource()) };
			foreach (Form form in forms)
			{
				form.Show();
				Application.DoEvents();
				form.Close();
				Assert.True(form.IsDisposed, form.Name);
			}
		}
	}
}
