namespace EltaRia.WindowsUI
{
    partial class MainForm
    {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinTree.Override _ClientTree_Override = new Infragistics.Win.UltraWinTree.Override();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTree.Override _calendarTree_Override = new Infragistics.Win.UltraWinTree.Override();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand _ProjectList_IGCA_Band_0 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Project", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Id");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Name");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("PreferredStart");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("PreferredEnd");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ScheduledStart");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ScheduledEnd");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("EstimatedHours");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn8 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("EstimatedFee");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn9 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ScheduledHours");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn10 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ScheduledFee");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn11 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("PriorHours");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn12 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("PriorFee");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn13 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ContactFirstName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn14 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ContactLastName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn15 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ContactPhone");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn16 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ContactFax");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn17 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ContactEmail");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn18 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ContactMobile");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn19 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ContactNotes");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn20 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Reporting");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn21 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("InventoryCount");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn22 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DebtorsCirculation");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn23 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("FiscalYear");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn24 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("OtherDate1");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn25 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("OtherDate2");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn26 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("OtherDate3");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn27 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("OtherDate4");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn28 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("OtherDate5");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn29 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("OtherDate6");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn30 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ClientId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn31 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("InChargeId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn32 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("InChargeName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn33 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TypeId", -1, "projectTypeDropDown");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn34 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("LocationId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn35 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("StatusId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn36 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MilestoneId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn37 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MilestoneStartDate");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn38 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MilestoneDueDate");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn39 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ModifiedBy");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn40 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CreatedBy");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn41 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ScheduledBy");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn42 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Modified");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn43 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Created");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn44 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ScheduledOn");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn45 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Completed");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn46 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("InvoiceTotal");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn47 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IsComplete");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn48 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("EngagementPartnerId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn49 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("EngagementPartnerName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn50 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("NextScheduledStart");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn51 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Resources");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn52 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Logs");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn53 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Invoices");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn54 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("History");
            Infragistics.Win.Appearance appearance59 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance58 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand _ProjectList_IGCA_Band_1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Resources", 0);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn55 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TimeId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn56 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ResourceId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn57 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("FirstName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn58 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("LastName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn59 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Email");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn60 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("FullName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn61 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ScheduledStart");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn62 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ScheduledEnd");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn63 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ScheduledTimeStart");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn64 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ScheduledTimeEnd");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn65 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("WorkingHours");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn66 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("WorkingValue");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn67 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("RequiresEmail");
            Infragistics.Win.UltraWinGrid.UltraGridBand _ProjectList_IGCA_Band_2 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Logs", 0);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn68 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Id");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn69 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ResourceId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn70 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProjectMilestoneId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn71 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("LogDate");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn72 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Comments");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn73 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CompleteTime");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn74 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Username");
            Infragistics.Win.UltraWinGrid.UltraGridBand _ProjectList_IGCA_Band_3 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Invoices", 0);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn75 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Id");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn76 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("InvoiceTypeId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn77 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("InvoiceDate");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn78 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("InvoiceNumber");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn79 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("InvoiceAmount");
            Infragistics.Win.UltraWinGrid.UltraGridBand _ProjectList_IGCA_Band_4 = new Infragistics.Win.UltraWinGrid.UltraGridBand("History", 0);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn80 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Id");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn81 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProjectId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn82 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProjectName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn83 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProjectTypeId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn84 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProjectMilestoneId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn85 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MilestoneStartDate");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn86 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MilestoneDueDate");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn87 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProjectStatusId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn88 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IsComplete");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn89 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Completed");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn90 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ModifiedBy");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn91 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProjectHistoryDate");
            Infragistics.Win.Appearance appearance60 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance61 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance62 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance63 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridLayout _ProjectList_IGCA_Layout_0 = new Infragistics.Win.UltraWinGrid.UltraGridLayout("MainLayout");
            Infragistics.Win.Appearance appearance64 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand _ProjectList_IGCA_Band_0_12 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Project", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn92 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ContactMobile");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn93 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("PriorFee");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn94 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("FiscalYear");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn95 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ScheduledStart");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn96 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Id");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn97 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ContactNotes");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn98 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("OtherDate2");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn99 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("InventoryCount");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn100 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("OtherDate1");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn101 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("OtherDate6");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn102 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ContactEmail");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn103 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("OtherDate4");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn104 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("OtherDate5");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn105 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Completed");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn106 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TypeId", -1, "projectTypeDropDown");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn107 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Created");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn108 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Modified");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn109 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ScheduledHours");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn110 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("PriorHours");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn111 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("NextScheduledStart");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn112 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("EstimatedHours");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn113 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Logs");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn114 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Invoices");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn115 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DebtorsCirculation");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn116 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ContactLastName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn117 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("EstimatedFee");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn118 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ModifiedBy");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn119 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ContactFax");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn120 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("EngagementPartnerId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn121 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ScheduledEnd");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn122 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("OtherDate3");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn123 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CreatedBy");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn124 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IsComplete");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn125 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Reporting");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn126 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ScheduledFee");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn127 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ContactPhone");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn128 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ContactFirstName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn129 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Resources");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn130 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ClientId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn131 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("InvoiceTotal");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn132 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("PreferredStart");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn133 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("PreferredEnd");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn134 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Name");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn135 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("StatusId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn136 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("InChargeId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn137 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("LocationId");
            Infragistics.Win.Appearance appearance66 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance67 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand band1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Logs", 0);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn138 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("LogDate");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn139 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProjectMilestoneId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn140 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CompleteTime");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn141 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ResourceId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn142 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Id");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn143 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Comments");
            Infragistics.Win.UltraWinGrid.UltraGridBand band2 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Invoices", 0);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn144 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("InvoiceTypeId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn145 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("InvoiceAmount");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn146 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("InvoiceNumber");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn147 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Id");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn148 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("InvoiceDate");
            Infragistics.Win.UltraWinGrid.UltraGridBand band3 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Resources", 0);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn149 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ScheduledStart");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn150 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("RequiresEmail");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn151 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ScheduledEnd");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn152 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("FirstName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn153 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TimeId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn154 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Email");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn155 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("FullName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn156 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("WorkingHours");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn157 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("WorkingValue");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn158 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ResourceId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn159 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ScheduledTimeStart");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn160 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ScheduledTimeEnd");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn161 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("LastName");
            Infragistics.Win.Appearance appearance68 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance69 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance70 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance71 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance72 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTree.Override _AssignmentTree_Override = new Infragistics.Win.UltraWinTree.Override();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem4 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem5 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem6 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode1 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode2 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode3 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            Infragistics.Win.UltraWinTree.Override _ProjectList_IGTree_Override = new Infragistics.Win.UltraWinTree.Override();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem7 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem8 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem9 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem10 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTree.Override _EmployeeTree_Override = new Infragistics.Win.UltraWinTree.Override();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem11 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem12 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel _StatusBar_IPanels_UltraStatusPanel_0 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel _StatusBar_IPanels_UltraStatusPanel_1 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel _StatusBar_IPanels_UltraStatusPanel_2 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel _StatusBar_IPanels_UltraStatusPanel_3 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.Appearance appearance53 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup explorerBarMain_Group_Scheduling = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
            Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup explorerBarMain_Group_Projects = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
            Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup explorerBarMain_Group_Clients = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
            Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance48 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup explorerBarMain_Group_Resource = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
            Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup explorerBarMain_Group_Reports = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
            Infragistics.Win.Appearance ultraAppearance48 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance47 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand _projectTypeDropDown_DisplayLayout_0_NameValuePair_Band = new Infragistics.Win.UltraWinGrid.UltraGridBand("NameValuePair", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn _projectTypeDropDown_DisplayLayout_Column_NameValuePairKey = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Key");
            Infragistics.Win.UltraWinGrid.UltraGridColumn _projectTypeDropDown_DisplayLayout_Column_NameValuePairValue = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Value");
            Infragistics.Win.UltraWinToolbars.OptionSet optionSet1 = new Infragistics.Win.UltraWinToolbars.OptionSet("NavigationOption");
            Infragistics.Win.UltraWinToolbars.UltraToolbar _MainForm_Toolbars_0 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("MainMenu");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool toolMainFile = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("File");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool toolMainEdit = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Edit");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool toolMainView = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("View");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool toolMainProcess = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Actions");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool toolMainTools = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Tools");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool toolMainGo = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Go");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool toolMainHelp = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Help");
            Infragistics.Win.UltraWinToolbars.UltraToolbar _MainForm_Toolbars_1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("NavigationMenu");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool toolMainNewPopup = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("newDefault");
            Infragistics.Win.UltraWinToolbars.UltraToolbar _MainForm_Toolbars_2 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("ContextMenu");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popMainEditContext = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("EditContextMenu");
            Infragistics.Win.UltraWinToolbars.UltraToolbar _MainForm_Toolbars_3 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("Navigation");
            Infragistics.Win.UltraWinToolbars.StateButtonTool toolMainScheduling = new Infragistics.Win.UltraWinToolbars.StateButtonTool("goScheduling", "NavigationOption");
            Infragistics.Win.UltraWinToolbars.StateButtonTool toolMainProjects = new Infragistics.Win.UltraWinToolbars.StateButtonTool("goProjects", "NavigationOption");
            Infragistics.Win.UltraWinToolbars.StateButtonTool toolMainClients = new Infragistics.Win.UltraWinToolbars.StateButtonTool("goClients", "NavigationOption");
            Infragistics.Win.UltraWinToolbars.StateButtonTool toolMainResources = new Infragistics.Win.UltraWinToolbars.StateButtonTool("goResources", "NavigationOption");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool toolMainFile2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("File");
            Infragistics.Win.UltraWinToolbars.ButtonTool toolMainFileNew = new Infragistics.Win.UltraWinToolbars.ButtonTool("fileNew");
            Infragistics.Win.UltraWinToolbars.ButtonTool toolMainFileOpen = new Infragistics.Win.UltraWinToolbars.ButtonTool("fileOpen");
            Infragistics.Win.UltraWinToolbars.ButtonTool toolMainFileClose = new Infragistics.Win.UltraWinToolbars.ButtonTool("fileClose");
            Infragistics.Win.UltraWinToolbars.ButtonTool toolMainFileImport = new Infragistics.Win.UltraWinToolbars.ButtonTool("fileImport");
            Infragistics.Win.UltraWinToolbars.ButtonTool toolMainFileBackup = new Infragistics.Win.UltraWinToolbars.ButtonTool("fileBackup");
            Infragistics.Win.UltraWinToolbars.ButtonTool toolMainFileDelete = new Infragistics.Win.UltraWinToolbars.ButtonTool("fileDelete");
            Infragistics.Win.UltraWinToolbars.ButtonTool toolMainFileRestore = new Infragistics.Win.UltraWinToolbars.ButtonTool("fileRestore");
            Infragistics.Win.UltraWinToolbars.ButtonTool toolMainFileChangeUser = new Infragistics.Win.UltraWinToolbars.ButtonTool("fileChangeUser");
            Infragistics.Win.UltraWinToolbars.ButtonTool toolMainFilePrintPreview = new Infragistics.Win.UltraWinToolbars.ButtonTool("Print Preview...");
            Infragistics.Win.UltraWinToolbars.ButtonTool toolMainFilePrint = new Infragistics.Win.UltraWinToolbars.ButtonTool("filePrint");
            Infragistics.Win.UltraWinToolbars.ListTool mruTool = new Infragistics.Win.UltraWinToolbars.ListTool("MRUList");
            Infragistics.Win.UltraWinToolbars.ButtonTool toolMainFileExit = new Infragistics.Win.UltraWinToolbars.ButtonTool("fileExit");
            Infragistics.Win.UltraWinToolbars.ButtonTool toolNewFileNew = new Infragistics.Win.UltraWinToolbars.ButtonTool("fileNew");
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool toolNewFileOpen = new Infragistics.Win.UltraWinToolbars.ButtonTool("fileOpen");
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool toolNewFileExit = new Infragistics.Win.UltraWinToolbars.ButtonTool("fileExit");
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool toolNewFileClose = new Infragistics.Win.UltraWinToolbars.ButtonTool("fileClose");
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool toolNewFileBackup = new Infragistics.Win.UltraWinToolbars.ButtonTool("fileBackup");
            Infragistics.Win.UltraWinToolbars.ButtonTool toolNewFileDelete = new Infragistics.Win.UltraWinToolbars.ButtonTool("fileDelete");
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool toolNewFileRestore = new Infragistics.Win.UltraWinToolbars.ButtonTool("fileRestore");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool toolMainEdit2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Edit");
            Infragistics.Win.UltraWinToolbars.ButtonTool toolEditUndo = new Infragistics.Win.UltraWinToolbars.ButtonTool("editUndo");
            Infragistics.Win.UltraWinToolbars.ButtonTool toolEditCut = new Infragistics.Win.UltraWinToolbars.ButtonTool("editCut");
            Infragistics.Win.UltraWinToolbars.ButtonTool toolEditCopy = new Infragistics.Win.UltraWinToolbars.ButtonTool("editCopy");
            Infragistics.Win.UltraWinToolbars.ButtonTool toolEditPaste = new Infragistics.Win.UltraWinToolbars.ButtonTool("editPaste");
            Infragistics.Win.UltraWinToolbars.ButtonTool toolEditDelete = new Infragistics.Win.UltraWinToolbars.ButtonTool("editDelete");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool toolMainView2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("View");
            Infragistics.Win.UltraWinToolbars.StateButtonTool menuOptionsQuickToolbar = new Infragistics.Win.UltraWinToolbars.StateButtonTool("viewNavigationPane", "");
            Infragistics.Win.UltraWinToolbars.ButtonTool toolMainViewDay = new Infragistics.Win.UltraWinToolbars.ButtonTool("viewDay");
            Infragistics.Win.UltraWinToolbars.ButtonTool toolMainViewWeek = new Infragistics.Win.UltraWinToolbars.ButtonTool("viewWeek");
            Infragistics.Win.UltraWinToolbars.ButtonTool toolMainViewMonth = new Infragistics.Win.UltraWinToolbars.ButtonTool("viewMonth");
            Infragistics.Win.UltraWinToolbars.ButtonTool toolMainViewQuarter = new Infragistics.Win.UltraWinToolbars.ButtonTool("viewQuarter");
            Infragistics.Win.UltraWinToolbars.ButtonTool toolMainViewYear = new Infragistics.Win.UltraWinToolbars.ButtonTool("viewYear");
            Infragistics.Win.UltraWinToolbars.StateButtonTool menuOptionStatus = new Infragistics.Win.UltraWinToolbars.StateButtonTool("viewStatusBar", "");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool toolMainProcessMenu = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Process");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool toolMainTools2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Tools");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool menuToolAdmin = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("toolsAdmin");
            Infragistics.Win.UltraWinToolbars.ButtonTool menuToolOptions = new Infragistics.Win.UltraWinToolbars.ButtonTool("toolsOptions");
            Infragistics.Win.UltraWinToolbars.ButtonTool menuToolLicense = new Infragistics.Win.UltraWinToolbars.ButtonTool("toolsLicense");
            Infragistics.Win.UltraWinToolbars.ButtonTool toolMainToolsFind = new Infragistics.Win.UltraWinToolbars.ButtonTool("toolsFind");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool toolMainHelp2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Help");
            Infragistics.Win.UltraWinToolbars.ButtonTool menuHelpAbout = new Infragistics.Win.UltraWinToolbars.ButtonTool("helpAbout");
            Infragistics.Win.UltraWinToolbars.ButtonTool toolNewEditUndo = new Infragistics.Win.UltraWinToolbars.ButtonTool("editUndo");
            Infragistics.Win.UltraWinToolbars.ButtonTool toolNewEditRedo = new Infragistics.Win.UltraWinToolbars.ButtonTool("editRedo");
            Infragistics.Win.UltraWinToolbars.ButtonTool toolNewEditCut = new Infragistics.Win.UltraWinToolbars.ButtonTool("editCut");
            Infragistics.Win.UltraWinToolbars.ButtonTool toolNewEditCopy = new Infragistics.Win.UltraWinToolbars.ButtonTool("editCopy");
            Infragistics.Win.UltraWinToolbars.ButtonTool toolNewEditPaste = new Infragistics.Win.UltraWinToolbars.ButtonTool("editPaste");
            Infragistics.Win.UltraWinToolbars.ButtonTool toolNewEditClear = new Infragistics.Win.UltraWinToolbars.ButtonTool("editClear");
            Infragistics.Win.UltraWinToolbars.ButtonTool toolNewEditSelectAll = new Infragistics.Win.UltraWinToolbars.ButtonTool("editSelectAll");
            Infragistics.Win.UltraWinToolbars.ButtonTool toolNewProcPractice = new Infragistics.Win.UltraWinToolbars.ButtonTool("Practice");
            Infragistics.Win.Appearance appearance82 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool toolNewProccClient = new Infragistics.Win.UltraWinToolbars.ButtonTool("Client");
            Infragistics.Win.Appearance appearance96 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool toolNewToolsReports = new Infragistics.Win.UltraWinToolbars.ButtonTool("Reports");
            Infragistics.Win.Appearance appearance95 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool toolNewProcDelEmpType = new Infragistics.Win.UltraWinToolbars.ButtonTool("DeleteEmployeeType");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popMainEditContext2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("EditContextMenu");
            Infragistics.Win.UltraWinToolbars.ButtonTool popupMainEditContextNew = new Infragistics.Win.UltraWinToolbars.ButtonTool("NewContext");
            Infragistics.Win.UltraWinToolbars.ButtonTool popupMainEditContectEdit = new Infragistics.Win.UltraWinToolbars.ButtonTool("EditContext");
            Infragistics.Win.UltraWinToolbars.ButtonTool popupMainEditContextComplete = new Infragistics.Win.UltraWinToolbars.ButtonTool("CompleteContext");
            Infragistics.Win.UltraWinToolbars.ButtonTool toolNewProcEdit = new Infragistics.Win.UltraWinToolbars.ButtonTool("EditContext");
            Infragistics.Win.UltraWinToolbars.ButtonTool toolNewProcNew = new Infragistics.Win.UltraWinToolbars.ButtonTool("NewContext");
            Infragistics.Win.UltraWinToolbars.ButtonTool toolProcFind = new Infragistics.Win.UltraWinToolbars.ButtonTool("toolsFind");
            Infragistics.Win.Appearance ultraAppearance85 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool toolMainGo2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Go");
            Infragistics.Win.UltraWinToolbars.StateButtonTool toolMainScheduling2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("goScheduling", "NavigationOption");
            Infragistics.Win.UltraWinToolbars.StateButtonTool toolMainProjects2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("goProjects", "NavigationOption");
            Infragistics.Win.UltraWinToolbars.StateButtonTool toolMainClients2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("goClients", "NavigationOption");
            Infragistics.Win.UltraWinToolbars.StateButtonTool toolMainResources2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("goResources", "NavigationOption");
            Infragistics.Win.UltraWinToolbars.ButtonTool toolMainGoPrac = new Infragistics.Win.UltraWinToolbars.ButtonTool("goPrac");
            Infragistics.Win.Appearance ultraAppearance86 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool toolMainGoClients = new Infragistics.Win.UltraWinToolbars.ButtonTool("goClientss");
            Infragistics.Win.Appearance ultraAppearance87 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool toolNewGoEmployees = new Infragistics.Win.UltraWinToolbars.ButtonTool("goEmployeess");
            Infragistics.Win.Appearance ultraAppearance88 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool toolNewGoAssignments = new Infragistics.Win.UltraWinToolbars.ButtonTool("goAssignmentss");
            Infragistics.Win.Appearance appearance90 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool menuToolTools = new Infragistics.Win.UltraWinToolbars.ButtonTool("toolsOptions");
            Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool toolNewViewDay = new Infragistics.Win.UltraWinToolbars.ButtonTool("viewDay");
            Infragistics.Win.Appearance appearance75 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool toolNewViewWeek = new Infragistics.Win.UltraWinToolbars.ButtonTool("viewWeek");
            Infragistics.Win.Appearance appearance76 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool toolNewViewMonth = new Infragistics.Win.UltraWinToolbars.ButtonTool("viewMonth");
            Infragistics.Win.Appearance appearance77 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool toolNewViewQuarter = new Infragistics.Win.UltraWinToolbars.ButtonTool("viewQuarter");
            Infragistics.Win.Appearance appearance78 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool toolNewViewYear = new Infragistics.Win.UltraWinToolbars.ButtonTool("viewYear");
            Infragistics.Win.Appearance appearance79 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool menuHelpAbout2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("helpAbout");
            Infragistics.Win.Appearance appearance80 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool menuNewDefault = new Infragistics.Win.UltraWinToolbars.ButtonTool("newMainTool");
            Infragistics.Win.Appearance appearance81 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool menuNew = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("newDefault");
            Infragistics.Win.Appearance appearance83 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance88_2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool toolMainNewSchEntry = new Infragistics.Win.UltraWinToolbars.ButtonTool("newScheduleEntry");
            Infragistics.Win.UltraWinToolbars.ButtonTool toolMainNewProject = new Infragistics.Win.UltraWinToolbars.ButtonTool("newProject");
            Infragistics.Win.UltraWinToolbars.ButtonTool toolMainNewClient = new Infragistics.Win.UltraWinToolbars.ButtonTool("newClient");
            Infragistics.Win.UltraWinToolbars.ButtonTool toolMainNewResource = new Infragistics.Win.UltraWinToolbars.ButtonTool("newResource");
            Infragistics.Win.UltraWinToolbars.ButtonTool toolNewClassNewClient = new Infragistics.Win.UltraWinToolbars.ButtonTool("newClient");
            Infragistics.Win.Appearance appearance69_2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool toolNewClassNewResource = new Infragistics.Win.UltraWinToolbars.ButtonTool("newResource");
            Infragistics.Win.Appearance appearance70_2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool toolNewClassNewEntry = new Infragistics.Win.UltraWinToolbars.ButtonTool("newScheduleEntry");
            Infragistics.Win.Appearance appearance74 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool popupMainEditContextComplete2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CompleteContext");
            Infragistics.Win.UltraWinToolbars.ButtonTool toolMainNewProject2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("newProject");
            Infragistics.Win.Appearance appearance98 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool toolMainFilePrint2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("filePrint");
            Infragistics.Win.UltraWinToolbars.ButtonTool toolMainFilePrintPreview2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Print Preview...");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool toolMainProcess2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Actions");
            Infragistics.Win.UltraWinToolbars.ButtonTool menuProcessDelete = new Infragistics.Win.UltraWinToolbars.ButtonTool("editDelete");
            Infragistics.Win.Appearance ultraAppearance57 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool menuMainViewArrange = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("viewArrangeBy");
            Infragistics.Win.UltraWinToolbars.StateButtonTool toolMainViewNavigationPane = new Infragistics.Win.UltraWinToolbars.StateButtonTool("viewNavigationPane", "");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool menuMainViewToolbars = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("viewToolbars");
            Infragistics.Win.UltraWinToolbars.StateButtonTool toolMainViewElTopMain = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Standard", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool toolMainViewStatusBar = new Infragistics.Win.UltraWinToolbars.StateButtonTool("viewStatusBar", "");
            Infragistics.Win.UltraWinToolbars.ListTool toolMruList = new Infragistics.Win.UltraWinToolbars.ListTool("MRUList");
            Infragistics.Win.UltraWinToolbars.StateButtonTool toolMainViewToolbarsMainMenu = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Standard", "");
            Infragistics.Win.UltraWinToolbars.ButtonTool toolMainToolsIntegration = new Infragistics.Win.UltraWinToolbars.ButtonTool("toolsIntegration");
            Infragistics.Win.Appearance appearance73 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool toolMainButton1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ButtonTool1");
            Infragistics.Win.UltraWinToolbars.StateButtonTool toolNewGoScheduling = new Infragistics.Win.UltraWinToolbars.StateButtonTool("goScheduling", "NavigationOption");
            Infragistics.Win.Appearance appearance84 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool toolNewGoClients = new Infragistics.Win.UltraWinToolbars.StateButtonTool("goClients", "NavigationOption");
            Infragistics.Win.Appearance appearance97 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool toolNewGoResources = new Infragistics.Win.UltraWinToolbars.StateButtonTool("goResources", "NavigationOption");
            Infragistics.Win.Appearance appearance99 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool toolNewGoProjects = new Infragistics.Win.UltraWinToolbars.StateButtonTool("goProjects", "NavigationOption");
            Infragistics.Win.Appearance appearance113 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool toolProcMenuAdmin = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("toolsAdmin");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool menuAdminProject = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("adminProject");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool menuAdminResource = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("adminResource");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool menuAdminClient = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("adminClient");
            Infragistics.Win.UltraWinToolbars.ButtonTool suToolAdminEmailTemplates = new Infragistics.Win.UltraWinToolbars.ButtonTool("adminEmailTemplates");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool menuAdminSecurity = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("adminSecurity");
            Infragistics.Win.UltraWinToolbars.ButtonTool menuProcessAdmin = new Infragistics.Win.UltraWinToolbars.ButtonTool("adminProjectTypes");
            Infragistics.Win.UltraWinToolbars.ButtonTool menuAdminEmpPosition = new Infragistics.Win.UltraWinToolbars.ButtonTool("adminResourcePositions");
            Infragistics.Win.UltraWinToolbars.ButtonTool menuAdminEmpLeaveType = new Infragistics.Win.UltraWinToolbars.ButtonTool("adminLeaveTypes");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool menuProjectAdmin = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("adminProject");
            Infragistics.Win.UltraWinToolbars.ButtonTool menuProjTypes = new Infragistics.Win.UltraWinToolbars.ButtonTool("adminProjectTypes");
            Infragistics.Win.UltraWinToolbars.ButtonTool menuProjMilestones = new Infragistics.Win.UltraWinToolbars.ButtonTool("adminProjectMilestones");
            Infragistics.Win.UltraWinToolbars.ButtonTool menuProjInvoiceType = new Infragistics.Win.UltraWinToolbars.ButtonTool("adminInvoiceTypes");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool menuEmployeeAdmin = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("adminResource");
            Infragistics.Win.UltraWinToolbars.ButtonTool menuEmpPosition = new Infragistics.Win.UltraWinToolbars.ButtonTool("adminResourcePositions");
            Infragistics.Win.UltraWinToolbars.ButtonTool menuEmpLeaveType = new Infragistics.Win.UltraWinToolbars.ButtonTool("adminLeaveTypes");
            Infragistics.Win.UltraWinToolbars.ButtonTool menuEmpPublicHols = new Infragistics.Win.UltraWinToolbars.ButtonTool("adminPublicHolidays");
            Infragistics.Win.UltraWinToolbars.ButtonTool suToolAdminInvoiceTypes = new Infragistics.Win.UltraWinToolbars.ButtonTool("adminInvoiceTypes");
            Infragistics.Win.Appearance appearance119 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool suToolAdminProjectMilestones = new Infragistics.Win.UltraWinToolbars.ButtonTool("adminProjectMilestones");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool menuClientAdmin = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("adminClient");
            Infragistics.Win.UltraWinToolbars.ButtonTool menuClientGroups = new Infragistics.Win.UltraWinToolbars.ButtonTool("adminClientGroups");
            Infragistics.Win.UltraWinToolbars.ButtonTool toolAdminClientGroups = new Infragistics.Win.UltraWinToolbars.ButtonTool("adminClientGroups");
            Infragistics.Win.UltraWinToolbars.ButtonTool toolMainToolsImport = new Infragistics.Win.UltraWinToolbars.ButtonTool("fileImport");
            Infragistics.Win.Appearance ultraAppearance45 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool menuToolEmailTemplates = new Infragistics.Win.UltraWinToolbars.ButtonTool("adminEmailTemplates");
            Infragistics.Win.Appearance appearance49 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool menuToolSecurity = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("adminSecurity");
            Infragistics.Win.UltraWinToolbars.ButtonTool menuToolUsers = new Infragistics.Win.UltraWinToolbars.ButtonTool("adminUsers");
            Infragistics.Win.UltraWinToolbars.ButtonTool menuToolRoles = new Infragistics.Win.UltraWinToolbars.ButtonTool("adminRoles");
            Infragistics.Win.UltraWinToolbars.ButtonTool menuToolFunctions = new Infragistics.Win.UltraWinToolbars.ButtonTool("adminFunctions");
            Infragistics.Win.UltraWinToolbars.ButtonTool suToolAdminRoles = new Infragistics.Win.UltraWinToolbars.ButtonTool("adminRoles");
            Infragistics.Win.UltraWinToolbars.ButtonTool suToolAdminFunctions = new Infragistics.Win.UltraWinToolbars.ButtonTool("adminFunctions");
            Infragistics.Win.UltraWinToolbars.ButtonTool suToolAdminUsers = new Infragistics.Win.UltraWinToolbars.ButtonTool("adminUsers");
            Infragistics.Win.UltraWinToolbars.ButtonTool suToolAdminPublicHolidays = new Infragistics.Win.UltraWinToolbars.ButtonTool("adminPublicHolidays");
            Infragistics.Win.UltraWinToolbars.ButtonTool suToolAdminProjectSubStatuses = new Infragistics.Win.UltraWinToolbars.ButtonTool("adminProjectSubStatuses");
            Infragistics.Win.UltraWinToolbars.ButtonTool toolMainFileChangeUser2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("fileChangeUser");
            Infragistics.Win.Appearance appearance89 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool menuToolLicense2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("toolsLicense");
            Infragistics.Win.Appearance appearance92 = new Infragistics.Win.Appearance();
            this.ultraExplorerBarContainerControl1 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarContainerControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.unscheduledProjectTree = new Infragistics.Win.UltraWinTree.UltraTree();
            this.SelectedAssignmentLabel = new Infragistics.Win.Misc.UltraLabel();
            this.SelectedAssignmentPanel = new System.Windows.Forms.Panel();
            this.scheduleMonthView = new Infragistics.Win.UltraWinSchedule.UltraMonthViewMulti();
            this.mainCalendarInfo = new Infragistics.Win.UltraWinSchedule.UltraCalendarInfo(this.components);
            this.mainCalendarLook = new Infragistics.Win.UltraWinSchedule.UltraCalendarLook(this.components);
            this.calendarTree = new Infragistics.Win.UltraWinTree.UltraTree();
            this.ultraExplorerBarContainerControl4 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarContainerControl();
            this.ProjectGridPanel = new System.Windows.Forms.Panel();
            this.AssignmentGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.projectBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.AssignmentsCurrentViewLabel = new Infragistics.Win.Misc.UltraLabel();
            this.ProjectMainPanel = new System.Windows.Forms.Panel();
            this.AssignmentTree = new Infragistics.Win.UltraWinTree.UltraTree();
            this.ProjectViewOption = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this.ProjectsCurrentViewLabel = new Infragistics.Win.Misc.UltraLabel();
            this.ultraExplorerBarContainerControl2 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarContainerControl();
            this.ClientTree = new Infragistics.Win.UltraWinTree.UltraTree();
            this.ClientViewOption = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this.ClientsCurrentViewLabel = new Infragistics.Win.Misc.UltraLabel();
            this.ultraExplorerBarContainerControl3 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarContainerControl();
            this.ResourceMainPanel = new System.Windows.Forms.Panel();
            this.EmployeeTree = new Infragistics.Win.UltraWinTree.UltraTree();
            this.EmployeeViewOption = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this.EmployeesCurrentViewLabel = new Infragistics.Win.Misc.UltraLabel();
            this.ultraExplorerBarContainerControl5 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarContainerControl();
            this.reportTree = new Infragistics.Win.UltraWinTree.UltraTree();
            this.mainImageList = new System.Windows.Forms.ImageList(this.components);
            this.largeImageList = new System.Windows.Forms.ImageList(this.components);
            this.BottomSplit = new System.Windows.Forms.Splitter();
            this.StatusBar = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
            this.TopLabel = new Infragistics.Win.Misc.UltraLabel();
            this.ExplorerBarMain = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar();
            this.LeftSplit = new System.Windows.Forms.Splitter();
            this.TopSplit = new System.Windows.Forms.Splitter();
            this.RightSplit = new System.Windows.Forms.Splitter();
            this.mainPanel = new System.Windows.Forms.Panel();
            this.projectTypeDropDown = new EltaRia.WindowsControls.EltaRiaUltraDropDown();
            this.projectTypeBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.toolBarManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._MainForm_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._MainForm_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._MainForm_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._MainForm_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.practiceBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.openPracticeFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.gridExcelExporter = new Infragistics.Win.UltraWinGrid.ExcelExport.UltraGridExcelExporter();
            this.exportToExcelFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.editProjectMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.scheduleProjectMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.ultraExplorerBarContainerControl1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.unscheduledProjectTree)).BeginInit();
            this.SelectedAssignmentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scheduleMonthView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calendarTree)).BeginInit();
            this.ultraExplorerBarContainerControl4.SuspendLayout();
            this.ProjectGridPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AssignmentGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.projectBindingSource)).BeginInit();
            this.ProjectMainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AssignmentTree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProjectViewOption)).BeginInit();
            this.ultraExplorerBarContainerControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ClientTree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ClientViewOption)).BeginInit();
            this.ultraExplorerBarContainerControl3.SuspendLayout();
            this.ResourceMainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.EmployeeTree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EmployeeViewOption)).BeginInit();
            this.ultraExplorerBarContainerControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.reportTree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ExplorerBarMain)).BeginInit();
            this.ExplorerBarMain.SuspendLayout();
            this.mainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.projectTypeDropDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.projectTypeBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolBarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.practiceBindingSource)).BeginInit();
            this.contextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraExplorerBarContainerControl1
            // 
            this.ultraExplorerBarContainerControl1.Controls.Add(this.panel1);
            this.ultraExplorerBarContainerControl1.Controls.Add(this.SelectedAssignmentPanel);
            this.ultraExplorerBarContainerControl1.Location = new System.Drawing.Point(3, 28);
            this.ultraExplorerBarContainerControl1.Name = "ultraExplorerBarContainerControl1";
            this.ultraExplorerBarContainerControl1.Size = new System.Drawing.Size(167, 498);
            this.ultraExplorerBarContainerControl1.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.unscheduledProjectTree);
            this.panel1.Controls.Add(this.SelectedAssignmentLabel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 162);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(167, 336);
            this.panel1.TabIndex = 85;
            // 
            // unscheduledProjectTree
            // 
            this.unscheduledProjectTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.unscheduledProjectTree.HideSelection = false;
            this.unscheduledProjectTree.Location = new System.Drawing.Point(0, 20);
            this.unscheduledProjectTree.Name = "unscheduledProjectTree";
            _ClientTree_Override.SelectionType = Infragistics.Win.UltraWinTree.SelectType.Single;
            this.unscheduledProjectTree.Override = _ClientTree_Override;
            this.unscheduledProjectTree.Size = new System.Drawing.Size(167, 316);
            this.unscheduledProjectTree.TabIndex = 72;
            this.unscheduledProjectTree.DoubleClick += new System.EventHandler(this.unscheduledProjectTree_DoubleClick);
            this.unscheduledProjectTree.MouseDown += new System.Windows.Forms.MouseEventHandler(this.unscheduledProjectTree_MouseDown);
            // 
            // SelectedAssignmentLabel
            // 
            appearance1.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.SelectedAssignmentLabel.Appearance = appearance1;
            this.SelectedAssignmentLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.SelectedAssignmentLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SelectedAssignmentLabel.Location = new System.Drawing.Point(0, 0);
            this.SelectedAssignmentLabel.Name = "SelectedAssignmentLabel";
            this.SelectedAssignmentLabel.Size = new System.Drawing.Size(167, 20);
            this.SelectedAssignmentLabel.TabIndex = 71;
            this.SelectedAssignmentLabel.Text = "Projects Due (Unscheduled)";
            // 
            // SelectedAssignmentPanel
            // 
            this.SelectedAssignmentPanel.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.SelectedAssignmentPanel.Controls.Add(this.scheduleMonthView);
            this.SelectedAssignmentPanel.Controls.Add(this.calendarTree);
            this.SelectedAssignmentPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.SelectedAssignmentPanel.Location = new System.Drawing.Point(0, 0);
            this.SelectedAssignmentPanel.Name = "SelectedAssignmentPanel";
            this.SelectedAssignmentPanel.Size = new System.Drawing.Size(167, 162);
            this.SelectedAssignmentPanel.TabIndex = 71;
            // 
            // scheduleMonthView
            // 
            this.scheduleMonthView.BackColor = System.Drawing.SystemColors.Window;
            this.scheduleMonthView.CalendarInfo = this.mainCalendarInfo;
            this.scheduleMonthView.CalendarLook = this.mainCalendarLook;
            this.scheduleMonthView.Location = new System.Drawing.Point(9, 17);
            this.scheduleMonthView.Name = "scheduleMonthView";
            this.scheduleMonthView.Size = new System.Drawing.Size(142, 124);
            this.scheduleMonthView.TabIndex = 84;
            this.scheduleMonthView.WeekNumbersVisible = true;
            this.scheduleMonthView.AfterMonthScroll += new System.EventHandler(this.scheduleMonthView_AfterMonthScroll);
            this.scheduleMonthView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.scheduleMonthView_MouseUp);
            // 
            // mainCalendarInfo
            // 
            this.mainCalendarInfo.DataBindingsForAppointments.BindingContextControl = this;
            this.mainCalendarInfo.DataBindingsForOwners.BindingContextControl = this;
            // 
            // mainCalendarLook
            // 
            this.mainCalendarLook.ViewStyle = Infragistics.Win.UltraWinSchedule.ViewStyle.Office2003;
            // 
            // calendarTree
            // 
            this.calendarTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.calendarTree.HideSelection = false;
            this.calendarTree.Location = new System.Drawing.Point(0, 0);
            this.calendarTree.Name = "calendarTree";
            this.calendarTree.NodeConnectorStyle = Infragistics.Win.UltraWinTree.NodeConnectorStyle.Dotted;
            _calendarTree_Override.SelectionType = Infragistics.Win.UltraWinTree.SelectType.None;
            this.calendarTree.Override = _calendarTree_Override;
            this.calendarTree.Size = new System.Drawing.Size(167, 162);
            this.calendarTree.TabIndex = 73;
            // 
            // ultraExplorerBarContainerControl4
            // 
            this.ultraExplorerBarContainerControl4.Controls.Add(this.ProjectGridPanel);
            this.ultraExplorerBarContainerControl4.Controls.Add(this.ProjectMainPanel);
            this.ultraExplorerBarContainerControl4.Location = new System.Drawing.Point(3, 28);
            this.ultraExplorerBarContainerControl4.Name = "ultraExplorerBarContainerControl4";
            this.ultraExplorerBarContainerControl4.Size = new System.Drawing.Size(167, 498);
            this.ultraExplorerBarContainerControl4.TabIndex = 4;
            // 
            // ProjectGridPanel
            // 
            this.ProjectGridPanel.Controls.Add(this.AssignmentGrid);
            this.ProjectGridPanel.Controls.Add(this.AssignmentsCurrentViewLabel);
            this.ProjectGridPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ProjectGridPanel.Location = new System.Drawing.Point(0, 136);
            this.ProjectGridPanel.Name = "ProjectGridPanel";
            this.ProjectGridPanel.Size = new System.Drawing.Size(167, 362);
            this.ProjectGridPanel.TabIndex = 75;
            // 
            // AssignmentGrid
            // 
            this.AssignmentGrid.Cursor = System.Windows.Forms.Cursors.Default;
            this.AssignmentGrid.DataSource = this.projectBindingSource;
            appearance2.BackColor = System.Drawing.Color.White;
            this.AssignmentGrid.DisplayLayout.Appearance = appearance2;
            this.AssignmentGrid.DisplayLayout.AutoFitColumns = true;
            _ProjectList_IGCA_Band_0.AddButtonCaption = "ProjectInfo";
            _ProjectList_IGCA_Band_0.CardSettings.AutoFit = true;
            _ProjectList_IGCA_Band_0.CardSettings.CaptionField = "Name";
            _ProjectList_IGCA_Band_0.CardSettings.CardScrollbars = Infragistics.Win.UltraWinGrid.CardScrollbars.None;
            _ProjectList_IGCA_Band_0.CardSettings.LabelWidth = 84;
            _ProjectList_IGCA_Band_0.CardSettings.Style = Infragistics.Win.UltraWinGrid.CardStyle.StandardLabels;
            _ProjectList_IGCA_Band_0.CardView = true;
            ultraGridColumn1.Header.VisiblePosition = 13;
            ultraGridColumn1.Hidden = true;
            ultraGridColumn2.Header.VisiblePosition = 16;
            ultraGridColumn2.Hidden = true;
            ultraGridColumn3.Header.VisiblePosition = 44;
            ultraGridColumn3.Hidden = true;
            ultraGridColumn4.Header.VisiblePosition = 45;
            ultraGridColumn4.Hidden = true;
            ultraGridColumn5.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            ultraGridColumn5.Header.Caption = "Start Date";
            ultraGridColumn5.Header.VisiblePosition = 1;
            ultraGridColumn6.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            ultraGridColumn6.Header.Caption = "End Date";
            ultraGridColumn6.Header.VisiblePosition = 2;
            ultraGridColumn7.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            ultraGridColumn7.Header.Caption = "Estimate Hrs";
            ultraGridColumn7.Header.VisiblePosition = 3;
            ultraGridColumn8.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            ultraGridColumn8.Format = "C";
            ultraGridColumn8.Header.Caption = "Estimate Fee";
            ultraGridColumn8.Header.VisiblePosition = 4;
            ultraGridColumn9.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            ultraGridColumn9.Format = "#";
            ultraGridColumn9.Header.Caption = "Scheduled Hrs";
            ultraGridColumn9.Header.VisiblePosition = 5;
            ultraGridColumn10.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            ultraGridColumn10.Format = "C";
            ultraGridColumn10.Header.Caption = "Scheduled Fee";
            ultraGridColumn10.Header.VisiblePosition = 6;
            ultraGridColumn11.Header.VisiblePosition = 26;
            ultraGridColumn11.Hidden = true;
            ultraGridColumn12.Header.VisiblePosition = 8;
            ultraGridColumn12.Hidden = true;
            ultraGridColumn13.Header.VisiblePosition = 41;
            ultraGridColumn13.Hidden = true;
            ultraGridColumn14.Header.VisiblePosition = 28;
            ultraGridColumn14.Hidden = true;
            ultraGridColumn15.Header.VisiblePosition = 39;
            ultraGridColumn15.Hidden = true;
            ultraGridColumn16.Header.VisiblePosition = 31;
            ultraGridColumn16.Hidden = true;
            ultraGridColumn17.Header.VisiblePosition = 19;
            ultraGridColumn17.Hidden = true;
            ultraGridColumn18.Header.VisiblePosition = 7;
            ultraGridColumn18.Hidden = true;
            ultraGridColumn19.Header.VisiblePosition = 11;
            ultraGridColumn19.Hidden = true;
            ultraGridColumn20.Header.VisiblePosition = 37;
            ultraGridColumn20.Hidden = true;
            ultraGridColumn21.Header.VisiblePosition = 15;
            ultraGridColumn21.Hidden = true;
            ultraGridColumn22.Header.VisiblePosition = 27;
            ultraGridColumn22.Hidden = true;
            ultraGridColumn23.Header.VisiblePosition = 9;
            ultraGridColumn23.Hidden = true;
            ultraGridColumn24.Header.VisiblePosition = 17;
            ultraGridColumn24.Hidden = true;
            ultraGridColumn25.Header.VisiblePosition = 14;
            ultraGridColumn25.Hidden = true;
            ultraGridColumn26.Header.VisiblePosition = 33;
            ultraGridColumn26.Hidden = true;
            ultraGridColumn27.Header.VisiblePosition = 21;
            ultraGridColumn27.Hidden = true;
            ultraGridColumn28.Header.VisiblePosition = 22;
            ultraGridColumn28.Hidden = true;
            ultraGridColumn29.Header.VisiblePosition = 18;
            ultraGridColumn29.Hidden = true;
            ultraGridColumn30.Header.VisiblePosition = 12;
            ultraGridColumn30.Hidden = true;
            ultraGridColumn31.Header.VisiblePosition = 10;
            ultraGridColumn31.Hidden = true;
            ultraGridColumn32.Header.Caption = "In Charge";
            ultraGridColumn32.Header.VisiblePosition = 32;
            ultraGridColumn33.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            ultraGridColumn33.Header.Caption = "Type";
            ultraGridColumn33.Header.VisiblePosition = 0;
            ultraGridColumn34.Header.VisiblePosition = 48;
            ultraGridColumn34.Hidden = true;
            ultraGridColumn35.Header.VisiblePosition = 47;
            ultraGridColumn35.Hidden = true;
            ultraGridColumn36.Header.VisiblePosition = 35;
            ultraGridColumn36.Hidden = true;
            ultraGridColumn37.Header.Caption = "Milestone Start";
            ultraGridColumn37.Header.VisiblePosition = 38;
            ultraGridColumn38.Header.Caption = "Milestone Due";
            ultraGridColumn38.Header.VisiblePosition = 40;
            ultraGridColumn39.Header.VisiblePosition = 30;
            ultraGridColumn39.Hidden = true;
            ultraGridColumn40.Header.VisiblePosition = 34;
            ultraGridColumn40.Hidden = true;
            ultraGridColumn41.Header.VisiblePosition = 42;
            ultraGridColumn41.Hidden = true;
            ultraGridColumn42.Header.VisiblePosition = 25;
            ultraGridColumn42.Hidden = true;
            ultraGridColumn43.Header.VisiblePosition = 24;
            ultraGridColumn43.Hidden = true;
            ultraGridColumn44.Header.VisiblePosition = 46;
            ultraGridColumn44.Hidden = true;
            ultraGridColumn45.Header.VisiblePosition = 23;
            ultraGridColumn45.Hidden = true;
            ultraGridColumn46.Header.VisiblePosition = 43;
            ultraGridColumn46.Hidden = true;
            ultraGridColumn47.Header.VisiblePosition = 36;
            ultraGridColumn47.Hidden = true;
            ultraGridColumn48.Header.VisiblePosition = 29;
            ultraGridColumn48.Hidden = true;
            ultraGridColumn49.Header.Caption = "Partner";
            ultraGridColumn49.Header.VisiblePosition = 51;
            ultraGridColumn50.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            ultraGridColumn50.Header.Caption = "Next Schedule";
            ultraGridColumn50.Header.VisiblePosition = 20;
            ultraGridColumn51.Header.VisiblePosition = 49;
            ultraGridColumn52.Header.VisiblePosition = 50;
            ultraGridColumn53.Header.VisiblePosition = 52;
            ultraGridColumn54.Header.VisiblePosition = 53;
            _ProjectList_IGCA_Band_0.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2,
            ultraGridColumn3,
            ultraGridColumn4,
            ultraGridColumn5,
            ultraGridColumn6,
            ultraGridColumn7,
            ultraGridColumn8,
            ultraGridColumn9,
            ultraGridColumn10,
            ultraGridColumn11,
            ultraGridColumn12,
            ultraGridColumn13,
            ultraGridColumn14,
            ultraGridColumn15,
            ultraGridColumn16,
            ultraGridColumn17,
            ultraGridColumn18,
            ultraGridColumn19,
            ultraGridColumn20,
            ultraGridColumn21,
            ultraGridColumn22,
            ultraGridColumn23,
            ultraGridColumn24,
            ultraGridColumn25,
            ultraGridColumn26,
            ultraGridColumn27,
            ultraGridColumn28,
            ultraGridColumn29,
            ultraGridColumn30,
            ultraGridColumn31,
            ultraGridColumn32,
            ultraGridColumn33,
            ultraGridColumn34,
            ultraGridColumn35,
            ultraGridColumn36,
            ultraGridColumn37,
            ultraGridColumn38,
            ultraGridColumn39,
            ultraGridColumn40,
            ultraGridColumn41,
            ultraGridColumn42,
            ultraGridColumn43,
            ultraGridColumn44,
            ultraGridColumn45,
            ultraGridColumn46,
            ultraGridColumn47,
            ultraGridColumn48,
            ultraGridColumn49,
            ultraGridColumn50,
            ultraGridColumn51,
            ultraGridColumn52,
            ultraGridColumn53,
            ultraGridColumn54});
            appearance59.FontData.BoldAsString = "True";
            appearance59.FontData.SizeInPoints = 9F;
            appearance59.TextHAlign = Infragistics.Win.HAlign.Center;
            appearance59.TextVAlign = Infragistics.Win.VAlign.Middle;
            _ProjectList_IGCA_Band_0.Override.CardCaptionAppearance = appearance59;
            appearance58.FontData.BoldAsString = "True";
            appearance58.FontData.SizeInPoints = 8F;
            _ProjectList_IGCA_Band_0.Override.HeaderAppearance = appearance58;
            ultraGridColumn55.Header.VisiblePosition = 11;
            ultraGridColumn56.Header.VisiblePosition = 7;
            ultraGridColumn57.Header.VisiblePosition = 8;
            ultraGridColumn58.Header.VisiblePosition = 2;
            ultraGridColumn59.Header.VisiblePosition = 5;
            ultraGridColumn60.Header.VisiblePosition = 0;
            ultraGridColumn61.Header.VisiblePosition = 3;
            ultraGridColumn62.Header.VisiblePosition = 10;
            ultraGridColumn63.Header.VisiblePosition = 9;
            ultraGridColumn64.Header.VisiblePosition = 4;
            ultraGridColumn65.Header.VisiblePosition = 6;
            ultraGridColumn66.Header.VisiblePosition = 12;
            ultraGridColumn67.Header.VisiblePosition = 1;
            _ProjectList_IGCA_Band_1.Columns.AddRange(new object[] {
            ultraGridColumn55,
            ultraGridColumn56,
            ultraGridColumn57,
            ultraGridColumn58,
            ultraGridColumn59,
            ultraGridColumn60,
            ultraGridColumn61,
            ultraGridColumn62,
            ultraGridColumn63,
            ultraGridColumn64,
            ultraGridColumn65,
            ultraGridColumn66,
            ultraGridColumn67});
            ultraGridColumn68.Header.VisiblePosition = 4;
            ultraGridColumn69.Header.VisiblePosition = 3;
            ultraGridColumn70.Header.VisiblePosition = 1;
            ultraGridColumn71.Header.VisiblePosition = 0;
            ultraGridColumn72.Header.VisiblePosition = 5;
            ultraGridColumn73.Header.VisiblePosition = 2;
            ultraGridColumn74.Header.VisiblePosition = 6;
            _ProjectList_IGCA_Band_2.Columns.AddRange(new object[] {
            ultraGridColumn68,
            ultraGridColumn69,
            ultraGridColumn70,
            ultraGridColumn71,
            ultraGridColumn72,
            ultraGridColumn73,
            ultraGridColumn74});
            ultraGridColumn75.Header.VisiblePosition = 3;
            ultraGridColumn76.Header.VisiblePosition = 0;
            ultraGridColumn77.Header.VisiblePosition = 4;
            ultraGridColumn78.Header.VisiblePosition = 2;
            ultraGridColumn79.Header.VisiblePosition = 1;
            _ProjectList_IGCA_Band_3.Columns.AddRange(new object[] {
            ultraGridColumn75,
            ultraGridColumn76,
            ultraGridColumn77,
            ultraGridColumn78,
            ultraGridColumn79});
            ultraGridColumn80.Header.VisiblePosition = 0;
            ultraGridColumn81.Header.VisiblePosition = 1;
            ultraGridColumn82.Header.VisiblePosition = 2;
            ultraGridColumn83.Header.VisiblePosition = 3;
            ultraGridColumn84.Header.VisiblePosition = 4;
            ultraGridColumn85.Header.VisiblePosition = 5;
            ultraGridColumn86.Header.VisiblePosition = 6;
            ultraGridColumn87.Header.VisiblePosition = 7;
            ultraGridColumn88.Header.VisiblePosition = 8;
            ultraGridColumn89.Header.VisiblePosition = 9;
            ultraGridColumn90.Header.VisiblePosition = 10;
            ultraGridColumn91.Header.VisiblePosition = 11;
            _ProjectList_IGCA_Band_4.Columns.AddRange(new object[] {
            ultraGridColumn80,
            ultraGridColumn81,
            ultraGridColumn82,
            ultraGridColumn83,
            ultraGridColumn84,
            ultraGridColumn85,
            ultraGridColumn86,
            ultraGridColumn87,
            ultraGridColumn88,
            ultraGridColumn89,
            ultraGridColumn90,
            ultraGridColumn91});
            this.AssignmentGrid.DisplayLayout.BandsSerializer.Add(_ProjectList_IGCA_Band_0);
            this.AssignmentGrid.DisplayLayout.BandsSerializer.Add(_ProjectList_IGCA_Band_1);
            this.AssignmentGrid.DisplayLayout.BandsSerializer.Add(_ProjectList_IGCA_Band_2);
            this.AssignmentGrid.DisplayLayout.BandsSerializer.Add(_ProjectList_IGCA_Band_3);
            this.AssignmentGrid.DisplayLayout.BandsSerializer.Add(_ProjectList_IGCA_Band_4);
            this.AssignmentGrid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.AssignmentGrid.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.AssignmentGrid.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.AssignmentGrid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.AssignmentGrid.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
            this.AssignmentGrid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            appearance60.BackColor = System.Drawing.Color.Transparent;
            this.AssignmentGrid.DisplayLayout.Override.CardAreaAppearance = appearance60;
            appearance61.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(135)))), ((int)(((byte)(214)))));
            appearance61.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(59)))), ((int)(((byte)(150)))));
            appearance61.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance61.FontData.BoldAsString = "True";
            appearance61.FontData.Name = "Arial";
            appearance61.FontData.SizeInPoints = 10F;
            appearance61.ForeColor = System.Drawing.Color.White;
            appearance61.ThemedElementAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
            this.AssignmentGrid.DisplayLayout.Override.HeaderAppearance = appearance61;
            this.AssignmentGrid.DisplayLayout.Override.RowFilterAction = Infragistics.Win.UltraWinGrid.RowFilterAction.DisableFilteredOutRows;
            appearance62.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(135)))), ((int)(((byte)(214)))));
            appearance62.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(59)))), ((int)(((byte)(150)))));
            appearance62.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.AssignmentGrid.DisplayLayout.Override.RowSelectorAppearance = appearance62;
            this.AssignmentGrid.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
            appearance63.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(230)))), ((int)(((byte)(148)))));
            appearance63.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(149)))), ((int)(((byte)(21)))));
            appearance63.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.AssignmentGrid.DisplayLayout.Override.SelectedRowAppearance = appearance63;
            this.AssignmentGrid.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.AssignmentGrid.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.AssignmentGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.AssignmentGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AssignmentGrid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance64.BackColor = System.Drawing.Color.White;
            _ProjectList_IGCA_Layout_0.Appearance = appearance64;
            _ProjectList_IGCA_Layout_0.AutoFitColumns = true;
            _ProjectList_IGCA_Band_0_12.AddButtonCaption = "ProjectInfo";
            _ProjectList_IGCA_Band_0_12.CardSettings.AutoFit = true;
            _ProjectList_IGCA_Band_0_12.CardSettings.CaptionField = "Name";
            _ProjectList_IGCA_Band_0_12.CardSettings.CardScrollbars = Infragistics.Win.UltraWinGrid.CardScrollbars.None;
            _ProjectList_IGCA_Band_0_12.CardSettings.LabelWidth = 84;
            _ProjectList_IGCA_Band_0_12.CardSettings.Style = Infragistics.Win.UltraWinGrid.CardStyle.StandardLabels;
            _ProjectList_IGCA_Band_0_12.CardView = true;
            ultraGridColumn92.Header.VisiblePosition = 7;
            ultraGridColumn92.Hidden = true;
            ultraGridColumn93.Header.VisiblePosition = 8;
            ultraGridColumn93.Hidden = true;
            ultraGridColumn94.Header.VisiblePosition = 9;
            ultraGridColumn94.Hidden = true;
            ultraGridColumn95.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            ultraGridColumn95.Header.Caption = "Start Date";
            ultraGridColumn95.Header.VisiblePosition = 1;
            ultraGridColumn96.Header.VisiblePosition = 13;
            ultraGridColumn96.Hidden = true;
            ultraGridColumn97.Header.VisiblePosition = 11;
            ultraGridColumn97.Hidden = true;
            ultraGridColumn98.Header.VisiblePosition = 14;
            ultraGridColumn98.Hidden = true;
            ultraGridColumn99.Header.VisiblePosition = 15;
            ultraGridColumn99.Hidden = true;
            ultraGridColumn100.Header.VisiblePosition = 17;
            ultraGridColumn100.Hidden = true;
            ultraGridColumn101.Header.VisiblePosition = 18;
            ultraGridColumn101.Hidden = true;
            ultraGridColumn102.Header.VisiblePosition = 19;
            ultraGridColumn102.Hidden = true;
            ultraGridColumn103.Header.VisiblePosition = 21;
            ultraGridColumn103.Hidden = true;
            ultraGridColumn104.Header.VisiblePosition = 22;
            ultraGridColumn104.Hidden = true;
            ultraGridColumn105.Header.VisiblePosition = 23;
            ultraGridColumn105.Hidden = true;
            ultraGridColumn106.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            ultraGridColumn106.Header.Caption = "Type";
            ultraGridColumn106.Header.VisiblePosition = 0;
            ultraGridColumn107.Header.VisiblePosition = 24;
            ultraGridColumn107.Hidden = true;
            ultraGridColumn108.Header.VisiblePosition = 25;
            ultraGridColumn108.Hidden = true;
            ultraGridColumn109.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            ultraGridColumn109.Format = "#";
            ultraGridColumn109.Header.Caption = "Scheduled Hrs";
            ultraGridColumn109.Header.VisiblePosition = 5;
            ultraGridColumn110.Header.VisiblePosition = 26;
            ultraGridColumn110.Hidden = true;
            ultraGridColumn111.Header.Caption = "Next Schedule";
            ultraGridColumn111.Header.VisiblePosition = 20;
            ultraGridColumn112.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            ultraGridColumn112.Header.Caption = "Estimate Hrs";
            ultraGridColumn112.Header.VisiblePosition = 3;
            ultraGridColumn113.Header.VisiblePosition = 44;
            ultraGridColumn114.Header.VisiblePosition = 45;
            ultraGridColumn115.Header.VisiblePosition = 27;
            ultraGridColumn115.Hidden = true;
            ultraGridColumn116.Header.VisiblePosition = 28;
            ultraGridColumn116.Hidden = true;
            ultraGridColumn117.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            ultraGridColumn117.Format = "C";
            ultraGridColumn117.Header.Caption = "Estimate Fee";
            ultraGridColumn117.Header.VisiblePosition = 4;
            ultraGridColumn118.Header.VisiblePosition = 30;
            ultraGridColumn118.Hidden = true;
            ultraGridColumn119.Header.VisiblePosition = 31;
            ultraGridColumn119.Hidden = true;
            ultraGridColumn120.Header.VisiblePosition = 29;
            ultraGridColumn120.Hidden = true;
            ultraGridColumn121.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            ultraGridColumn121.Header.Caption = "End Date";
            ultraGridColumn121.Header.VisiblePosition = 2;
            ultraGridColumn122.Header.VisiblePosition = 32;
            ultraGridColumn122.Hidden = true;
            ultraGridColumn123.Header.VisiblePosition = 33;
            ultraGridColumn123.Hidden = true;
            ultraGridColumn124.Header.VisiblePosition = 34;
            ultraGridColumn124.Hidden = true;
            ultraGridColumn125.Header.VisiblePosition = 35;
            ultraGridColumn125.Hidden = true;
            ultraGridColumn126.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            ultraGridColumn126.Format = "C";
            ultraGridColumn126.Header.Caption = "Scheduled Fee";
            ultraGridColumn126.Header.VisiblePosition = 6;
            ultraGridColumn127.Header.VisiblePosition = 36;
            ultraGridColumn127.Hidden = true;
            ultraGridColumn128.Header.VisiblePosition = 37;
            ultraGridColumn128.Hidden = true;
            ultraGridColumn129.Header.VisiblePosition = 43;
            ultraGridColumn130.Header.VisiblePosition = 12;
            ultraGridColumn130.Hidden = true;
            ultraGridColumn131.Header.VisiblePosition = 38;
            ultraGridColumn131.Hidden = true;
            ultraGridColumn132.Header.VisiblePosition = 39;
            ultraGridColumn132.Hidden = true;
            ultraGridColumn133.Header.VisiblePosition = 40;
            ultraGridColumn133.Hidden = true;
            ultraGridColumn134.Header.VisiblePosition = 16;
            ultraGridColumn134.Hidden = true;
            ultraGridColumn135.Header.VisiblePosition = 41;
            ultraGridColumn135.Hidden = true;
            ultraGridColumn136.Header.VisiblePosition = 10;
            ultraGridColumn136.Hidden = true;
            ultraGridColumn137.Header.VisiblePosition = 42;
            ultraGridColumn137.Hidden = true;
            _ProjectList_IGCA_Band_0_12.Columns.AddRange(new object[] {
            ultraGridColumn92,
            ultraGridColumn93,
            ultraGridColumn94,
            ultraGridColumn95,
            ultraGridColumn96,
            ultraGridColumn97,
            ultraGridColumn98,
            ultraGridColumn99,
            ultraGridColumn100,
            ultraGridColumn101,
            ultraGridColumn102,
            ultraGridColumn103,
            ultraGridColumn104,
            ultraGridColumn105,
            ultraGridColumn106,
            ultraGridColumn107,
            ultraGridColumn108,
            ultraGridColumn109,
            ultraGridColumn110,
            ultraGridColumn111,
            ultraGridColumn112,
            ultraGridColumn113,
            ultraGridColumn114,
            ultraGridColumn115,
            ultraGridColumn116,
            ultraGridColumn117,
            ultraGridColumn118,
            ultraGridColumn119,
            ultraGridColumn120,
            ultraGridColumn121,
            ultraGridColumn122,
            ultraGridColumn123,
            ultraGridColumn124,
            ultraGridColumn125,
            ultraGridColumn126,
            ultraGridColumn127,
            ultraGridColumn128,
            ultraGridColumn129,
            ultraGridColumn130,
            ultraGridColumn131,
            ultraGridColumn132,
            ultraGridColumn133,
            ultraGridColumn134,
            ultraGridColumn135,
            ultraGridColumn136,
            ultraGridColumn137});
            appearance66.FontData.BoldAsString = "True";
            appearance66.FontData.SizeInPoints = 9F;
            appearance66.TextHAlign = Infragistics.Win.HAlign.Center;
            appearance66.TextVAlign = Infragistics.Win.VAlign.Middle;
            _ProjectList_IGCA_Band_0_12.Override.CardCaptionAppearance = appearance66;
            appearance67.FontData.BoldAsString = "True";
            appearance67.FontData.SizeInPoints = 8F;
            _ProjectList_IGCA_Band_0_12.Override.HeaderAppearance = appearance67;
            ultraGridColumn138.Header.VisiblePosition = 0;
            ultraGridColumn138.Width = 23;
            ultraGridColumn139.Header.VisiblePosition = 1;
            ultraGridColumn139.Width = 27;
            ultraGridColumn140.Header.VisiblePosition = 2;
            ultraGridColumn140.Width = 24;
            ultraGridColumn141.Header.VisiblePosition = 3;
            ultraGridColumn141.Width = 24;
            ultraGridColumn142.Header.VisiblePosition = 4;
            ultraGridColumn142.Width = 24;
            ultraGridColumn143.Header.VisiblePosition = 5;
            ultraGridColumn143.Width = 24;
            band1.Columns.AddRange(new object[] {
            ultraGridColumn138,
            ultraGridColumn139,
            ultraGridColumn140,
            ultraGridColumn141,
            ultraGridColumn142,
            ultraGridColumn143});
            ultraGridColumn144.Header.VisiblePosition = 0;
            ultraGridColumn144.Width = 26;
            ultraGridColumn145.Header.VisiblePosition = 1;
            ultraGridColumn145.Width = 30;
            ultraGridColumn146.Header.VisiblePosition = 2;
            ultraGridColumn146.Width = 30;
            ultraGridColumn147.Header.VisiblePosition = 3;
            ultraGridColumn147.Width = 30;
            ultraGridColumn148.Header.VisiblePosition = 4;
            ultraGridColumn148.Width = 30;
            band2.Columns.AddRange(new object[] {
            ultraGridColumn144,
            ultraGridColumn145,
            ultraGridColumn146,
            ultraGridColumn147,
            ultraGridColumn148});
            ultraGridColumn149.Header.VisiblePosition = 3;
            ultraGridColumn149.Width = 11;
            ultraGridColumn150.Header.VisiblePosition = 1;
            ultraGridColumn150.Width = 11;
            ultraGridColumn151.Header.VisiblePosition = 10;
            ultraGridColumn151.Width = 11;
            ultraGridColumn152.Header.VisiblePosition = 8;
            ultraGridColumn152.Width = 11;
            ultraGridColumn153.Header.VisiblePosition = 11;
            ultraGridColumn153.Width = 11;
            ultraGridColumn154.Header.VisiblePosition = 5;
            ultraGridColumn154.Width = 11;
            ultraGridColumn155.Header.VisiblePosition = 0;
            ultraGridColumn155.Width = 9;
            ultraGridColumn156.Header.VisiblePosition = 6;
            ultraGridColumn156.Width = 11;
            ultraGridColumn157.Header.VisiblePosition = 12;
            ultraGridColumn157.Width = 11;
            ultraGridColumn158.Header.VisiblePosition = 7;
            ultraGridColumn158.Width = 11;
            ultraGridColumn159.Header.VisiblePosition = 9;
            ultraGridColumn159.Width = 14;
            ultraGridColumn160.Header.VisiblePosition = 4;
            ultraGridColumn160.Width = 13;
            ultraGridColumn161.Header.VisiblePosition = 2;
            ultraGridColumn161.Width = 11;
            band3.Columns.AddRange(new object[] {
            ultraGridColumn149,
            ultraGridColumn150,
            ultraGridColumn151,
            ultraGridColumn152,
            ultraGridColumn153,
            ultraGridColumn154,
            ultraGridColumn155,
            ultraGridColumn156,
            ultraGridColumn157,
            ultraGridColumn158,
            ultraGridColumn159,
            ultraGridColumn160,
            ultraGridColumn161});
            _ProjectList_IGCA_Layout_0.BandsSerializer.Add(_ProjectList_IGCA_Band_0_12);
            _ProjectList_IGCA_Layout_0.BandsSerializer.Add(band1);
            _ProjectList_IGCA_Layout_0.BandsSerializer.Add(band2);
            _ProjectList_IGCA_Layout_0.BandsSerializer.Add(band3);
            _ProjectList_IGCA_Layout_0.Key = "MainLayout";
            _ProjectList_IGCA_Layout_0.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            _ProjectList_IGCA_Layout_0.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            _ProjectList_IGCA_Layout_0.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            _ProjectList_IGCA_Layout_0.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            _ProjectList_IGCA_Layout_0.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
            _ProjectList_IGCA_Layout_0.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            appearance68.BackColor = System.Drawing.Color.Transparent;
            _ProjectList_IGCA_Layout_0.Override.CardAreaAppearance = appearance68;
            appearance69.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(135)))), ((int)(((byte)(214)))));
            appearance69.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(59)))), ((int)(((byte)(150)))));
            appearance69.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance69.FontData.BoldAsString = "True";
            appearance69.FontData.Name = "Arial";
            appearance69.FontData.SizeInPoints = 10F;
            appearance69.ForeColor = System.Drawing.Color.White;
            appearance69.ThemedElementAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
            _ProjectList_IGCA_Layout_0.Override.HeaderAppearance = appearance69;
            _ProjectList_IGCA_Layout_0.Override.RowFilterAction = Infragistics.Win.UltraWinGrid.RowFilterAction.DisableFilteredOutRows;
            appearance70.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(135)))), ((int)(((byte)(214)))));
            appearance70.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(59)))), ((int)(((byte)(150)))));
            appearance70.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            _ProjectList_IGCA_Layout_0.Override.RowSelectorAppearance = appearance70;
            _ProjectList_IGCA_Layout_0.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
            appearance71.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(230)))), ((int)(((byte)(148)))));
            appearance71.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(149)))), ((int)(((byte)(21)))));
            appearance71.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            _ProjectList_IGCA_Layout_0.Override.SelectedRowAppearance = appearance71;
            _ProjectList_IGCA_Layout_0.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            _ProjectList_IGCA_Layout_0.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            _ProjectList_IGCA_Layout_0.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.AssignmentGrid.Layouts.Add(_ProjectList_IGCA_Layout_0);
            this.AssignmentGrid.Location = new System.Drawing.Point(0, 20);
            this.AssignmentGrid.Name = "AssignmentGrid";
            this.AssignmentGrid.Size = new System.Drawing.Size(167, 342);
            this.AssignmentGrid.TabIndex = 73;
            // 
            // projectBindingSource
            // 
            this.projectBindingSource.DataSource = typeof(EltaRia.BusinessLayer.Project);
            // 
            // AssignmentsCurrentViewLabel
            // 
            appearance72.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.AssignmentsCurrentViewLabel.Appearance = appearance72;
            this.AssignmentsCurrentViewLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.AssignmentsCurrentViewLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AssignmentsCurrentViewLabel.Location = new System.Drawing.Point(0, 0);
            this.AssignmentsCurrentViewLabel.Name = "AssignmentsCurrentViewLabel";
            this.AssignmentsCurrentViewLabel.Size = new System.Drawing.Size(167, 20);
            this.AssignmentsCurrentViewLabel.TabIndex = 72;
            this.AssignmentsCurrentViewLabel.Text = "Selected Project";
            // 
            // ProjectMainPanel
            // 
            this.ProjectMainPanel.Controls.Add(this.AssignmentTree);
            this.ProjectMainPanel.Controls.Add(this.ProjectViewOption);
            this.ProjectMainPanel.Controls.Add(this.ProjectsCurrentViewLabel);
            this.ProjectMainPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.ProjectMainPanel.Location = new System.Drawing.Point(0, 0);
            this.ProjectMainPanel.Name = "ProjectMainPanel";
            this.ProjectMainPanel.Size = new System.Drawing.Size(167, 136);
            this.ProjectMainPanel.TabIndex = 74;
            // 
            // AssignmentTree
            // 
            this.AssignmentTree.HideSelection = false;
            this.AssignmentTree.Location = new System.Drawing.Point(9, 129);
            this.AssignmentTree.Name = "AssignmentTree";
            this.AssignmentTree.NodeConnectorStyle = Infragistics.Win.UltraWinTree.NodeConnectorStyle.Dotted;
            _AssignmentTree_Override.SelectionType = Infragistics.Win.UltraWinTree.SelectType.None;
            this.AssignmentTree.Override = _AssignmentTree_Override;
            this.AssignmentTree.Size = new System.Drawing.Size(147, 107);
            this.AssignmentTree.TabIndex = 67;
            this.AssignmentTree.Visible = false;
            // 
            // ProjectViewOption
            // 
            this.ProjectViewOption.BackColor = System.Drawing.Color.White;
            this.ProjectViewOption.BorderStyle = Infragistics.Win.UIElementBorderStyle.Rounded1;
            this.ProjectViewOption.CheckedIndex = 0;
            this.ProjectViewOption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ProjectViewOption.ItemAppearance = appearance4;
            this.ProjectViewOption.ItemOrigin = new System.Drawing.Point(8, 2);
            valueListItem1.DataValue = "None";
            valueListItem1.DisplayText = "None";
            valueListItem2.DataValue = "ClientId";
            valueListItem2.DisplayText = "Client";
            valueListItem3.DataValue = "EngagementPartnerId";
            valueListItem3.DisplayText = "Engagement Partner";
            appearance5.BorderColor3DBase = System.Drawing.Color.White;
            valueListItem4.Appearance = appearance5;
            valueListItem4.DataValue = "InChargeId";
            valueListItem4.DisplayText = "In Charge";
            valueListItem5.DataValue = "ProjectTypeId";
            valueListItem5.DisplayText = "Project Type";
            valueListItem6.DataValue = "ProjectStatusId";
            valueListItem6.DisplayText = "Project Status";
            this.ProjectViewOption.Items.Add(valueListItem1);
            this.ProjectViewOption.Items.Add(valueListItem2);
            this.ProjectViewOption.Items.Add(valueListItem3);
            this.ProjectViewOption.Items.Add(valueListItem4);
            this.ProjectViewOption.Items.Add(valueListItem5);
            this.ProjectViewOption.Items.Add(valueListItem6);
            this.ProjectViewOption.ItemSpacingVertical = 2;
            this.ProjectViewOption.Location = new System.Drawing.Point(0, 20);
            this.ProjectViewOption.Name = "ProjectViewOption";
            this.ProjectViewOption.Size = new System.Drawing.Size(167, 116);
            this.ProjectViewOption.TabIndex = 71;
            this.ProjectViewOption.Text = "None";
            this.ProjectViewOption.TextIndentation = 3;
            this.ProjectViewOption.ValueChanged += new System.EventHandler(this.ProjectViewOption_ValueChanged);
            // 
            // ProjectsCurrentViewLabel
            // 
            appearance14.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.ProjectsCurrentViewLabel.Appearance = appearance14;
            this.ProjectsCurrentViewLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.ProjectsCurrentViewLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ProjectsCurrentViewLabel.Location = new System.Drawing.Point(0, 0);
            this.ProjectsCurrentViewLabel.Name = "ProjectsCurrentViewLabel";
            this.ProjectsCurrentViewLabel.Size = new System.Drawing.Size(167, 20);
            this.ProjectsCurrentViewLabel.TabIndex = 74;
            this.ProjectsCurrentViewLabel.Text = "Current View";
            // 
            // ultraExplorerBarContainerControl2
            // 
            this.ultraExplorerBarContainerControl2.Controls.Add(this.ClientTree);
            this.ultraExplorerBarContainerControl2.Controls.Add(this.ClientViewOption);
            this.ultraExplorerBarContainerControl2.Controls.Add(this.ClientsCurrentViewLabel);
            this.ultraExplorerBarContainerControl2.Location = new System.Drawing.Point(3, 28);
            this.ultraExplorerBarContainerControl2.Name = "ultraExplorerBarContainerControl2";
            this.ultraExplorerBarContainerControl2.Size = new System.Drawing.Size(167, 500);
            this.ultraExplorerBarContainerControl2.TabIndex = 3;
            // 
            // ClientTree
            // 
            this.ClientTree.HideSelection = false;
            this.ClientTree.Location = new System.Drawing.Point(2, 177);
            this.ClientTree.Name = "ClientTree";
            this.ClientTree.NodeConnectorStyle = Infragistics.Win.UltraWinTree.NodeConnectorStyle.Dotted;
            ultraTreeNode1.Key = "allClients";
            ultraTreeNode1.Text = "All clients";
            ultraTreeNode2.Key = "withProjects";
            ultraTreeNode2.Text = "With projects";
            ultraTreeNode3.Key = "withoutProjects";
            ultraTreeNode3.Text = "Without projects";
            this.ClientTree.Nodes.AddRange(new Infragistics.Win.UltraWinTree.UltraTreeNode[] {
            ultraTreeNode1,
            ultraTreeNode2,
            ultraTreeNode3});
            _ProjectList_IGTree_Override.SelectionType = Infragistics.Win.UltraWinTree.SelectType.Single;
            this.ClientTree.Override = _ProjectList_IGTree_Override;
            this.ClientTree.Size = new System.Drawing.Size(163, 249);
            this.ClientTree.TabIndex = 67;
            this.ClientTree.Visible = false;
            this.ClientTree.AfterActivate += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.ClientTree_AfterActivate);
            // 
            // ClientViewOption
            // 
            this.ClientViewOption.BackColor = System.Drawing.Color.White;
            this.ClientViewOption.BorderStyle = Infragistics.Win.UIElementBorderStyle.Rounded1;
            this.ClientViewOption.CheckedIndex = 0;
            this.ClientViewOption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ClientViewOption.ItemAppearance = appearance6;
            this.ClientViewOption.ItemOrigin = new System.Drawing.Point(8, 2);
            valueListItem7.DataValue = "None";
            valueListItem7.DisplayText = "None";
            appearance20.BorderColor3DBase = System.Drawing.Color.White;
            valueListItem8.Appearance = appearance20;
            valueListItem8.DataValue = "ClientGroupId";
            valueListItem8.DisplayText = "Client Group";
            valueListItem9.DataValue = "PartnerId";
            valueListItem9.DisplayText = "Partner";
            valueListItem10.DataValue = "YearEnd";
            valueListItem10.DisplayText = "Year End";
            this.ClientViewOption.Items.Add(valueListItem7);
            this.ClientViewOption.Items.Add(valueListItem8);
            this.ClientViewOption.Items.Add(valueListItem9);
            this.ClientViewOption.Items.Add(valueListItem10);
            this.ClientViewOption.ItemSpacingVertical = 2;
            this.ClientViewOption.Location = new System.Drawing.Point(0, 20);
            this.ClientViewOption.Name = "ClientViewOption";
            this.ClientViewOption.Size = new System.Drawing.Size(167, 480);
            this.ClientViewOption.TabIndex = 69;
            this.ClientViewOption.Text = "None";
            this.ClientViewOption.TextIndentation = 3;
            this.ClientViewOption.ValueChanged += new System.EventHandler(this.ClientViewOption_ValueChanged);
            // 
            // ClientsCurrentViewLabel
            // 
            appearance21.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.ClientsCurrentViewLabel.Appearance = appearance21;
            this.ClientsCurrentViewLabel.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.ClientsCurrentViewLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.ClientsCurrentViewLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ClientsCurrentViewLabel.Location = new System.Drawing.Point(0, 0);
            this.ClientsCurrentViewLabel.Name = "ClientsCurrentViewLabel";
            this.ClientsCurrentViewLabel.Size = new System.Drawing.Size(167, 20);
            this.ClientsCurrentViewLabel.TabIndex = 70;
            this.ClientsCurrentViewLabel.Text = "Current View";
            // 
            // ultraExplorerBarContainerControl3
            // 
            this.ultraExplorerBarContainerControl3.Controls.Add(this.ResourceMainPanel);
            this.ultraExplorerBarContainerControl3.Location = new System.Drawing.Point(3, 28);
            this.ultraExplorerBarContainerControl3.Name = "ultraExplorerBarContainerControl3";
            this.ultraExplorerBarContainerControl3.Size = new System.Drawing.Size(167, 500);
            this.ultraExplorerBarContainerControl3.TabIndex = 2;
            // 
            // ResourceMainPanel
            // 
            this.ResourceMainPanel.Controls.Add(this.EmployeeTree);
            this.ResourceMainPanel.Controls.Add(this.EmployeeViewOption);
            this.ResourceMainPanel.Controls.Add(this.EmployeesCurrentViewLabel);
            this.ResourceMainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ResourceMainPanel.Location = new System.Drawing.Point(0, 0);
            this.ResourceMainPanel.Name = "ResourceMainPanel";
            this.ResourceMainPanel.Size = new System.Drawing.Size(167, 500);
            this.ResourceMainPanel.TabIndex = 74;
            // 
            // EmployeeTree
            // 
            this.EmployeeTree.HideSelection = false;
            this.EmployeeTree.Location = new System.Drawing.Point(0, 149);
            this.EmployeeTree.Name = "EmployeeTree";
            this.EmployeeTree.NodeConnectorStyle = Infragistics.Win.UltraWinTree.NodeConnectorStyle.Dotted;
            _EmployeeTree_Override.SelectionType = Infragistics.Win.UltraWinTree.SelectType.None;
            this.EmployeeTree.Override = _EmployeeTree_Override;
            this.EmployeeTree.Size = new System.Drawing.Size(163, 120);
            this.EmployeeTree.TabIndex = 66;
            this.EmployeeTree.Visible = false;
            // 
            // EmployeeViewOption
            // 
            this.EmployeeViewOption.BackColor = System.Drawing.Color.White;
            this.EmployeeViewOption.BorderStyle = Infragistics.Win.UIElementBorderStyle.Rounded1;
            this.EmployeeViewOption.CheckedIndex = 0;
            this.EmployeeViewOption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.EmployeeViewOption.ItemAppearance = appearance19;
            this.EmployeeViewOption.ItemOrigin = new System.Drawing.Point(8, 2);
            valueListItem11.DataValue = "None";
            valueListItem11.DisplayText = "None";
            appearance23.BorderColor3DBase = System.Drawing.Color.White;
            valueListItem12.Appearance = appearance23;
            valueListItem12.DataValue = "Position";
            valueListItem12.DisplayText = "Position";
            this.EmployeeViewOption.Items.Add(valueListItem11);
            this.EmployeeViewOption.Items.Add(valueListItem12);
            this.EmployeeViewOption.ItemSpacingVertical = 2;
            this.EmployeeViewOption.Location = new System.Drawing.Point(0, 20);
            this.EmployeeViewOption.Name = "EmployeeViewOption";
            this.EmployeeViewOption.Size = new System.Drawing.Size(167, 480);
            this.EmployeeViewOption.TabIndex = 71;
            this.EmployeeViewOption.Text = "None";
            this.EmployeeViewOption.TextIndentation = 3;
            this.EmployeeViewOption.ValueChanged += new System.EventHandler(this.EmployeeViewOption_ValueChanged);
            // 
            // EmployeesCurrentViewLabel
            // 
            appearance24.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.EmployeesCurrentViewLabel.Appearance = appearance24;
            this.EmployeesCurrentViewLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.EmployeesCurrentViewLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.EmployeesCurrentViewLabel.Location = new System.Drawing.Point(0, 0);
            this.EmployeesCurrentViewLabel.Name = "EmployeesCurrentViewLabel";
            this.EmployeesCurrentViewLabel.Size = new System.Drawing.Size(167, 20);
            this.EmployeesCurrentViewLabel.TabIndex = 72;
            this.EmployeesCurrentViewLabel.Text = "Current View";
            // 
            // ultraExplorerBarContainerControl5
            // 
            this.ultraExplorerBarContainerControl5.Controls.Add(this.reportTree);
            this.ultraExplorerBarContainerControl5.Location = new System.Drawing.Point(3, 28);
            this.ultraExplorerBarContainerControl5.Name = "ultraExplorerBarContainerControl5";
            this.ultraExplorerBarContainerControl5.Size = new System.Drawing.Size(167, 498);
            this.ultraExplorerBarContainerControl5.TabIndex = 5;
            // 
            // reportTree
            // 
            this.reportTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.reportTree.ImageList = this.mainImageList;
            this.reportTree.Location = new System.Drawing.Point(0, 0);
            this.reportTree.Name = "reportTree";
            this.reportTree.Size = new System.Drawing.Size(167, 498);
            this.reportTree.TabIndex = 1;
            this.reportTree.AfterActivate += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.reportTree_AfterActivate);
            // 
            // mainImageList
            // 
            this.mainImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("mainImageList.ImageStream")));
            this.mainImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.mainImageList.Images.SetKeyName(0, "");
            this.mainImageList.Images.SetKeyName(1, "");
            this.mainImageList.Images.SetKeyName(2, "");
            this.mainImageList.Images.SetKeyName(3, "");
            this.mainImageList.Images.SetKeyName(4, "");
            this.mainImageList.Images.SetKeyName(5, "");
            this.mainImageList.Images.SetKeyName(6, "");
            this.mainImageList.Images.SetKeyName(7, "");
            this.mainImageList.Images.SetKeyName(8, "");
            this.mainImageList.Images.SetKeyName(9, "");
            this.mainImageList.Images.SetKeyName(10, "");
            this.mainImageList.Images.SetKeyName(11, "");
            this.mainImageList.Images.SetKeyName(12, "");
            this.mainImageList.Images.SetKeyName(13, "");
            this.mainImageList.Images.SetKeyName(14, "");
            this.mainImageList.Images.SetKeyName(15, "");
            this.mainImageList.Images.SetKeyName(16, "");
            this.mainImageList.Images.SetKeyName(17, "Import to Database 16 n t.bmp");
            this.mainImageList.Images.SetKeyName(18, "Import to Database 16 n i32.ico");
            this.mainImageList.Images.SetKeyName(19, "Options 3 16 n i32.ico");
            this.mainImageList.Images.SetKeyName(20, "Add Email 16 n i32.ico");
            this.mainImageList.Images.SetKeyName(21, "Mail 16 n i32.ico");
            this.mainImageList.Images.SetKeyName(22, "Invoice 16 n i32.ico");
            this.mainImageList.Images.SetKeyName(23, "Key 16 n i32.ico");
            // 
            // largeImageList
            // 
            this.largeImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("largeImageList.ImageStream")));
            this.largeImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.largeImageList.Images.SetKeyName(0, "Task List 24 n i32.ico");
            this.largeImageList.Images.SetKeyName(1, "User Group 1 24 n i32.ico");
            this.largeImageList.Images.SetKeyName(2, "Appointment Contact 24 n i32.ico");
            this.largeImageList.Images.SetKeyName(3, "Handshake 24 n i32.ico");
            this.largeImageList.Images.SetKeyName(4, "Report - Histogram 24 n i32.ico");
            // 
            // BottomSplit
            // 
            this.BottomSplit.BackColor = System.Drawing.SystemColors.Control;
            this.BottomSplit.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.BottomSplit.Enabled = false;
            this.BottomSplit.Location = new System.Drawing.Point(174, 750);
            this.BottomSplit.Name = "BottomSplit";
            this.BottomSplit.Size = new System.Drawing.Size(757, 4);
            this.BottomSplit.TabIndex = 74;
            this.BottomSplit.TabStop = false;
            // 
            // StatusBar
            // 
            this.StatusBar.Location = new System.Drawing.Point(0, 754);
            this.StatusBar.Name = "StatusBar";
            this.StatusBar.Padding = new Infragistics.Win.UltraWinStatusBar.UIElementMargins(0, 2, 0, 0);
            _StatusBar_IPanels_UltraStatusPanel_0.Text = "Ready";
            _StatusBar_IPanels_UltraStatusPanel_0.Width = 300;
            _StatusBar_IPanels_UltraStatusPanel_1.Style = Infragistics.Win.UltraWinStatusBar.PanelStyle.Progress;
            _StatusBar_IPanels_UltraStatusPanel_1.Visible = false;
            _StatusBar_IPanels_UltraStatusPanel_1.Width = 200;
            appearance3.TextHAlign = Infragistics.Win.HAlign.Right;
            _StatusBar_IPanels_UltraStatusPanel_2.Appearance = appearance3;
            _StatusBar_IPanels_UltraStatusPanel_2.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Spring;
            _StatusBar_IPanels_UltraStatusPanel_2.WrapText = Infragistics.Win.DefaultableBoolean.False;
            _StatusBar_IPanels_UltraStatusPanel_3.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Automatic;
            this.StatusBar.Panels.AddRange(new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel[] {
            _StatusBar_IPanels_UltraStatusPanel_0,
            _StatusBar_IPanels_UltraStatusPanel_1,
            _StatusBar_IPanels_UltraStatusPanel_2,
            _StatusBar_IPanels_UltraStatusPanel_3});
            this.StatusBar.Size = new System.Drawing.Size(935, 23);
            this.StatusBar.TabIndex = 72;
            // 
            // TopLabel
            // 
            appearance53.BackColor = System.Drawing.SystemColors.InactiveCaption;
            appearance53.BackColor2 = System.Drawing.SystemColors.Desktop;
            appearance53.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance53.BackHatchStyle = Infragistics.Win.BackHatchStyle.None;
            appearance53.BorderColor = System.Drawing.SystemColors.Desktop;
            appearance53.ForeColor = System.Drawing.SystemColors.HighlightText;
            appearance53.Image = resources.GetObject("appearance2.Image");
            appearance53.ImageHAlign = Infragistics.Win.HAlign.Right;
            appearance53.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.TopLabel.Appearance = appearance53;
            this.TopLabel.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.TopLabel.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Solid;
            this.TopLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.TopLabel.Font = new System.Drawing.Font("Arial", 13.1F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TopLabel.ImageList = this.mainImageList;
            this.TopLabel.InnerBorderPadding = new System.Drawing.Size(6, 0);
            this.TopLabel.Location = new System.Drawing.Point(174, 30);
            this.TopLabel.Name = "TopLabel";
            this.TopLabel.Size = new System.Drawing.Size(757, 24);
            this.TopLabel.TabIndex = 75;
            this.TopLabel.Text = "EltaRia";
            this.TopLabel.Visible = false;
            // 
            // ExplorerBarMain
            // 
            this.ExplorerBarMain.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.ExplorerBarMain.Controls.Add(this.ultraExplorerBarContainerControl1);
            this.ExplorerBarMain.Controls.Add(this.ultraExplorerBarContainerControl3);
            this.ExplorerBarMain.Controls.Add(this.ultraExplorerBarContainerControl2);
            this.ExplorerBarMain.Controls.Add(this.ultraExplorerBarContainerControl4);
            this.ExplorerBarMain.Controls.Add(this.ultraExplorerBarContainerControl5);
            this.ExplorerBarMain.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ExplorerBarMain.Dock = System.Windows.Forms.DockStyle.Left;
            explorerBarMain_Group_Scheduling.Container = this.ultraExplorerBarContainerControl1;
            explorerBarMain_Group_Scheduling.Key = "Scheduling";
            appearance43.Image = 2;
            explorerBarMain_Group_Scheduling.Settings.AppearancesLarge.HeaderAppearance = appearance43;
            explorerBarMain_Group_Scheduling.Settings.Style = Infragistics.Win.UltraWinExplorerBar.GroupStyle.ControlContainer;
            explorerBarMain_Group_Scheduling.Text = "Scheduling";
            explorerBarMain_Group_Projects.Container = this.ultraExplorerBarContainerControl4;
            explorerBarMain_Group_Projects.Key = "Projects";
            appearance44.Image = 0;
            explorerBarMain_Group_Projects.Settings.AppearancesLarge.HeaderAppearance = appearance44;
            explorerBarMain_Group_Projects.Settings.Style = Infragistics.Win.UltraWinExplorerBar.GroupStyle.ControlContainer;
            explorerBarMain_Group_Projects.Text = "Projects";
            explorerBarMain_Group_Clients.Container = this.ultraExplorerBarContainerControl2;
            explorerBarMain_Group_Clients.Key = "Clients";
            appearance45.Image = 3;
            explorerBarMain_Group_Clients.Settings.AppearancesLarge.HeaderAppearance = appearance45;
            appearance48.Image = resources.GetObject("appearance30.Image");
            explorerBarMain_Group_Clients.Settings.AppearancesSmall.HeaderAppearance = appearance48;
            explorerBarMain_Group_Clients.Settings.Style = Infragistics.Win.UltraWinExplorerBar.GroupStyle.ControlContainer;
            explorerBarMain_Group_Clients.Text = "Clients";
            explorerBarMain_Group_Resource.Container = this.ultraExplorerBarContainerControl3;
            explorerBarMain_Group_Resource.Key = "Resources";
            appearance46.Image = 1;
            explorerBarMain_Group_Resource.Settings.AppearancesLarge.HeaderAppearance = appearance46;
            explorerBarMain_Group_Resource.Settings.Style = Infragistics.Win.UltraWinExplorerBar.GroupStyle.ControlContainer;
            explorerBarMain_Group_Resource.Text = "Resources";
            explorerBarMain_Group_Reports.Container = this.ultraExplorerBarContainerControl5;
            explorerBarMain_Group_Reports.Key = "Reports";
            ultraAppearance48.Image = 4;
            explorerBarMain_Group_Reports.Settings.AppearancesLarge.HeaderAppearance = ultraAppearance48;
            explorerBarMain_Group_Reports.Settings.Style = Infragistics.Win.UltraWinExplorerBar.GroupStyle.ControlContainer;
            explorerBarMain_Group_Reports.Text = "Reports";
            this.ExplorerBarMain.Groups.AddRange(new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup[] {
            explorerBarMain_Group_Scheduling,
            explorerBarMain_Group_Projects,
            explorerBarMain_Group_Clients,
            explorerBarMain_Group_Resource,
            explorerBarMain_Group_Reports});
            this.ExplorerBarMain.GroupSettings.Style = Infragistics.Win.UltraWinExplorerBar.GroupStyle.SmallImagesWithText;
            this.ExplorerBarMain.ImageListLarge = this.largeImageList;
            this.ExplorerBarMain.ImageListSmall = this.largeImageList;
            this.ExplorerBarMain.ImageSizeLarge = new System.Drawing.Size(24, 24);
            appearance47.Image = 16;
            this.ExplorerBarMain.ItemSettings.AppearancesLarge.Appearance = appearance47;
            this.ExplorerBarMain.Location = new System.Drawing.Point(0, 27);
            this.ExplorerBarMain.Margins.Bottom = 3;
            this.ExplorerBarMain.Margins.Left = 3;
            this.ExplorerBarMain.Margins.Top = 3;
            this.ExplorerBarMain.Name = "ExplorerBarMain";
            this.ExplorerBarMain.Size = new System.Drawing.Size(170, 727);
            this.ExplorerBarMain.Style = Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarStyle.OutlookNavigationPane;
            this.ExplorerBarMain.TabIndex = 73;
            this.ExplorerBarMain.UseLargeGroupHeaderImages = Infragistics.Win.DefaultableBoolean.True;
            this.ExplorerBarMain.ViewStyle = Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarViewStyle.Office2003;
            this.ExplorerBarMain.Visible = false;
            this.ExplorerBarMain.GroupClick += new Infragistics.Win.UltraWinExplorerBar.GroupClickEventHandler(this.ExplorerBarMain_GroupClick);
            // 
            // LeftSplit
            // 
            this.LeftSplit.BackColor = System.Drawing.SystemColors.Control;
            this.LeftSplit.Location = new System.Drawing.Point(170, 30);
            this.LeftSplit.Name = "LeftSplit";
            this.LeftSplit.Size = new System.Drawing.Size(4, 724);
            this.LeftSplit.TabIndex = 76;
            this.LeftSplit.TabStop = false;
            // 
            // TopSplit
            // 
            this.TopSplit.BackColor = System.Drawing.SystemColors.Control;
            this.TopSplit.Dock = System.Windows.Forms.DockStyle.Top;
            this.TopSplit.Enabled = false;
            this.TopSplit.Location = new System.Drawing.Point(170, 27);
            this.TopSplit.Name = "TopSplit";
            this.TopSplit.Size = new System.Drawing.Size(765, 3);
            this.TopSplit.TabIndex = 77;
            this.TopSplit.TabStop = false;
            // 
            // RightSplit
            // 
            this.RightSplit.BackColor = System.Drawing.SystemColors.Control;
            this.RightSplit.Dock = System.Windows.Forms.DockStyle.Right;
            this.RightSplit.Enabled = false;
            this.RightSplit.Location = new System.Drawing.Point(931, 30);
            this.RightSplit.Name = "RightSplit";
            this.RightSplit.Size = new System.Drawing.Size(4, 724);
            this.RightSplit.TabIndex = 78;
            this.RightSplit.TabStop = false;
            // 
            // mainPanel
            // 
            this.mainPanel.BackColor = System.Drawing.SystemColors.ControlDark;
            this.mainPanel.Controls.Add(this.projectTypeDropDown);
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(174, 54);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new System.Drawing.Size(757, 696);
            this.mainPanel.TabIndex = 79;
            // 
            // projectTypeDropDown
            // 
            this.projectTypeDropDown.Cursor = System.Windows.Forms.Cursors.Default;
            this.projectTypeDropDown.DataSource = this.projectTypeBindingSource;
            _projectTypeDropDown_DisplayLayout_Column_NameValuePairKey.Header.VisiblePosition = 0;
            _projectTypeDropDown_DisplayLayout_Column_NameValuePairValue.Header.VisiblePosition = 1;
            _projectTypeDropDown_DisplayLayout_0_NameValuePair_Band.Columns.AddRange(new object[] {
            _projectTypeDropDown_DisplayLayout_Column_NameValuePairKey,
            _projectTypeDropDown_DisplayLayout_Column_NameValuePairValue});
            this.projectTypeDropDown.DisplayLayout.BandsSerializer.Add(_projectTypeDropDown_DisplayLayout_0_NameValuePair_Band);
            this.projectTypeDropDown.DisplayMember = "Value";
            this.projectTypeDropDown.Location = new System.Drawing.Point(35, 248);
            this.projectTypeDropDown.Name = "projectTypeDropDown";
            this.projectTypeDropDown.Size = new System.Drawing.Size(300, 75);
            this.projectTypeDropDown.TabIndex = 4;
            this.projectTypeDropDown.Text = "eltaRiaUltraDropDown1";
            this.projectTypeDropDown.ValueMember = "Key";
            this.projectTypeDropDown.Visible = false;
            // 
            // projectTypeBindingSource
            // 
            this.projectTypeBindingSource.DataSource = typeof(EltaRia.BusinessLayer.ProjectTypeList);
            // 
            // toolBarManager
            // 
            this.toolBarManager.DockWithinContainer = this;
            this.toolBarManager.ImageListSmall = this.mainImageList;
            this.toolBarManager.MdiMergeable = false;
            optionSet1.AllowAllUp = false;
            this.toolBarManager.OptionSets.Add(optionSet1);
            this.toolBarManager.ShowFullMenusDelay = 500;
            this.toolBarManager.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.OfficeXP;
            _MainForm_Toolbars_0.DockedColumn = 0;
            _MainForm_Toolbars_0.DockedRow = 0;
            _MainForm_Toolbars_0.IsMainMenuBar = true;
            _MainForm_Toolbars_0.Text = "Menu Bar";
            _MainForm_Toolbars_0.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            toolMainFile,
            toolMainEdit,
            toolMainView,
            toolMainProcess,
            toolMainTools,
            toolMainGo,
            toolMainHelp});
            _MainForm_Toolbars_1.DockedColumn = 0;
            _MainForm_Toolbars_1.DockedRow = 1;
            _MainForm_Toolbars_1.Text = "Standard";
            toolMainNewPopup.InstanceProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyInMenus;
            _MainForm_Toolbars_1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            toolMainNewPopup});
            _MainForm_Toolbars_1.Visible = false;
            _MainForm_Toolbars_2.DockedColumn = 0;
            _MainForm_Toolbars_2.DockedRow = 0;
            _MainForm_Toolbars_2.ShowInToolbarList = false;
            _MainForm_Toolbars_2.Text = "ContextMenu";
            _MainForm_Toolbars_2.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            popMainEditContext});
            _MainForm_Toolbars_2.Visible = false;
            _MainForm_Toolbars_3.DockedColumn = 0;
            _MainForm_Toolbars_3.DockedRow = 1;
            _MainForm_Toolbars_3.FloatingSize = new System.Drawing.Size(312, 24);
            _MainForm_Toolbars_3.Text = "Navigation";
            toolMainScheduling.Checked = true;
            _MainForm_Toolbars_3.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            toolMainScheduling,
            toolMainProjects,
            toolMainClients,
            toolMainResources});
            _MainForm_Toolbars_3.Visible = false;
            this.toolBarManager.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            _MainForm_Toolbars_0,
            _MainForm_Toolbars_1,
            _MainForm_Toolbars_2,
            _MainForm_Toolbars_3});
            toolMainFile2.SharedProps.Caption = "&File";
            toolMainFile2.SharedProps.Category = "File";
            toolMainFileOpen.InstanceProps.IsFirstInGroup = true;
            toolMainFileClose.InstanceProps.IsFirstInGroup = true;
            toolMainFilePrintPreview.InstanceProps.IsFirstInGroup = true;
            mruTool.InstanceProps.IsFirstInGroup = true;
            toolMainFileExit.InstanceProps.IsFirstInGroup = true;
            toolMainFile2.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            toolMainFileNew,
            toolMainFileOpen,
            toolMainFileClose,
            toolMainFileImport,
            toolMainFileBackup,
            toolMainFileDelete,
            toolMainFileRestore,
            toolMainFileChangeUser,
            toolMainFilePrintPreview,
            toolMainFilePrint,
            mruTool,
            toolMainFileExit});
            appearance15.Image = 4;
            toolNewFileNew.SharedProps.AppearancesSmall.Appearance = appearance15;
            toolNewFileNew.SharedProps.Caption = "Ne&w...";
            toolNewFileNew.SharedProps.Category = "File";
            toolNewFileNew.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlN;
            appearance16.Image = 6;
            toolNewFileOpen.SharedProps.AppearancesSmall.Appearance = appearance16;
            toolNewFileOpen.SharedProps.Caption = "&Open...";
            toolNewFileOpen.SharedProps.Category = "File";
            toolNewFileOpen.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlO;
            appearance17.Image = 5;
            toolNewFileExit.SharedProps.AppearancesSmall.Appearance = appearance17;
            toolNewFileExit.SharedProps.Caption = "E&xit";
            toolNewFileExit.SharedProps.Category = "File";
            appearance18.Image = 7;
            toolNewFileClose.SharedProps.AppearancesSmall.Appearance = appearance18;
            toolNewFileClose.SharedProps.Caption = "&Close";
            toolNewFileClose.SharedProps.Category = "File";
            toolNewFileClose.SharedProps.Enabled = false;
            toolNewFileClose.SharedProps.Visible = false;
            toolNewFileBackup.SharedProps.Caption = "Backup...";
            toolNewFileBackup.SharedProps.Category = "File";
            appearance22.Image = 22;
            toolNewFileDelete.SharedProps.AppearancesSmall.Appearance = appearance22;
            toolNewFileDelete.SharedProps.Caption = "&Delete...";
            toolNewFileDelete.SharedProps.Category = "File";
            toolNewFileDelete.SharedProps.Visible = false;
            toolNewFileRestore.SharedProps.Caption = "Restor&e...";
            toolNewFileRestore.SharedProps.Category = "File";
            toolMainEdit2.SharedProps.Caption = "&Edit";
            toolMainEdit2.SharedProps.Category = "Edit";
            toolMainEdit2.SharedProps.Visible = false;
            toolEditCut.InstanceProps.IsFirstInGroup = true;
            toolEditDelete.InstanceProps.IsFirstInGroup = true;
            toolMainEdit2.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            toolEditUndo,
            toolEditCut,
            toolEditCopy,
            toolEditPaste,
            toolEditDelete});
            toolMainView2.SharedProps.Caption = "&View";
            toolMainView2.SharedProps.Category = "View";
            toolMainView2.SharedProps.Enabled = false;
            menuOptionsQuickToolbar.Checked = true;
            menuOptionsQuickToolbar.InstanceProps.IsFirstInGroup = true;
            menuOptionsQuickToolbar.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
            menuOptionStatus.Checked = true;
            menuOptionStatus.InstanceProps.IsFirstInGroup = true;
            menuOptionStatus.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
            toolMainView2.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            menuOptionsQuickToolbar,
            toolMainViewDay,
            toolMainViewWeek,
            toolMainViewMonth,
            toolMainViewQuarter,
            toolMainViewYear,
            menuOptionStatus});
            toolMainProcessMenu.SharedProps.Caption = "Proces&s";
            toolMainProcessMenu.SharedProps.Category = "Process";
            toolMainProcessMenu.SharedProps.Enabled = false;
            toolMainTools2.SharedProps.Caption = "&Tools";
            toolMainTools2.SharedProps.Category = "Tools";
            toolMainTools2.SharedProps.Enabled = false;
            menuToolOptions.InstanceProps.IsFirstInGroup = true;
            toolMainTools2.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            menuToolAdmin,
            menuToolOptions,
            menuToolLicense,
            toolMainToolsFind});
            toolMainHelp2.SharedProps.Caption = "&Help";
            toolMainHelp2.SharedProps.Category = "Help";
            toolMainHelp2.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            menuHelpAbout});
            toolNewEditUndo.SharedProps.Caption = "&Undo";
            toolNewEditUndo.SharedProps.Category = "Edit";
            toolNewEditUndo.SharedProps.Enabled = false;
            toolNewEditUndo.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlZ;
            toolNewEditRedo.SharedProps.Caption = "&Redo";
            toolNewEditRedo.SharedProps.Category = "Edit";
            toolNewEditRedo.SharedProps.Enabled = false;
            toolNewEditRedo.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlY;
            toolNewEditCut.SharedProps.Caption = "Cu&t";
            toolNewEditCut.SharedProps.Category = "Edit";
            toolNewEditCut.SharedProps.Enabled = false;
            toolNewEditCut.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlX;
            toolNewEditCopy.SharedProps.Caption = "&Copy";
            toolNewEditCopy.SharedProps.Category = "Edit";
            toolNewEditCopy.SharedProps.Enabled = false;
            toolNewEditCopy.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
            toolNewEditPaste.SharedProps.Caption = "&Paste";
            toolNewEditPaste.SharedProps.Category = "Edit";
            toolNewEditPaste.SharedProps.Enabled = false;
            toolNewEditPaste.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlV;
            toolNewEditClear.SharedProps.Caption = "Cle&ar";
            toolNewEditClear.SharedProps.Category = "Edit";
            toolNewEditClear.SharedProps.Enabled = false;
            toolNewEditClear.SharedProps.Shortcut = System.Windows.Forms.Shortcut.Del;
            toolNewEditSelectAll.SharedProps.Caption = "Select &All";
            toolNewEditSelectAll.SharedProps.Category = "Edit";
            toolNewEditSelectAll.SharedProps.Enabled = false;
            toolNewEditSelectAll.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlA;
            appearance82.Image = 25;
            toolNewProcPractice.SharedProps.AppearancesSmall.Appearance = appearance82;
            toolNewProcPractice.SharedProps.Caption = "Practice";
            toolNewProcPractice.SharedProps.Category = "Practice";
            appearance96.Image = 20;
            toolNewProccClient.SharedProps.AppearancesSmall.Appearance = appearance96;
            toolNewProccClient.SharedProps.Caption = "&Client";
            toolNewProccClient.SharedProps.Category = "Client";
            appearance95.Image = 21;
            toolNewToolsReports.SharedProps.AppearancesSmall.Appearance = appearance95;
            toolNewToolsReports.SharedProps.Caption = "Reports";
            toolNewToolsReports.SharedProps.Category = "Reports";
            toolNewProcDelEmpType.SharedProps.Caption = "Delete Employee Type";
            popMainEditContext2.SharedProps.Caption = "EditContextMenu";
            popMainEditContext2.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            popupMainEditContextNew,
            popupMainEditContectEdit,
            popupMainEditContextComplete});
            toolNewProcEdit.SharedProps.Caption = "&Edit...";
            toolNewProcNew.SharedProps.Caption = "&New...";
            toolNewProcNew.SharedProps.Visible = false;
            ultraAppearance85.Image = 32;
            toolProcFind.SharedProps.AppearancesSmall.Appearance = ultraAppearance85;
            toolProcFind.SharedProps.Caption = "&Find...";
            toolProcFind.SharedProps.Category = "Tools";
            toolProcFind.SharedProps.Enabled = false;
            toolProcFind.SharedProps.Visible = false;
            toolMainGo2.SharedProps.Caption = "&Go";
            toolMainGo2.SharedProps.Category = "Go";
            toolMainGo2.SharedProps.Enabled = false;
            toolMainScheduling2.Checked = true;
            toolMainScheduling2.InstanceProps.IsFirstInGroup = true;
            toolMainGo2.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            toolMainScheduling2,
            toolMainProjects2,
            toolMainClients2,
            toolMainResources2});
            ultraAppearance86.Image = 25;
            toolMainGoPrac.SharedProps.AppearancesSmall.Appearance = ultraAppearance86;
            toolMainGoPrac.SharedProps.Caption = "Schedule";
            toolMainGoPrac.SharedProps.Category = "Go";
            toolMainGoPrac.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyInMenus;
            ultraAppearance87.Image = 20;
            toolMainGoClients.SharedProps.AppearancesSmall.Appearance = ultraAppearance87;
            toolMainGoClients.SharedProps.Caption = "Clients";
            toolMainGoClients.SharedProps.Category = "Go";
            toolMainGoClients.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyInMenus;
            ultraAppearance88.Image = 16;
            toolNewGoEmployees.SharedProps.AppearancesSmall.Appearance = ultraAppearance88;
            toolNewGoEmployees.SharedProps.Caption = "Resources";
            toolNewGoEmployees.SharedProps.Category = "Go";
            toolNewGoEmployees.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyInMenus;
            appearance90.Image = 10;
            toolNewGoAssignments.SharedProps.AppearancesSmall.Appearance = appearance90;
            toolNewGoAssignments.SharedProps.Caption = "Assignments";
            toolNewGoAssignments.SharedProps.Category = "Go";
            toolNewGoAssignments.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyInMenus;
            appearance41.Image = 19;
            menuToolTools.SharedProps.AppearancesSmall.Appearance = appearance41;
            menuToolTools.SharedProps.Caption = "&Options...";
            menuToolTools.SharedProps.Category = "Tools";
            appearance75.Image = 30;
            toolNewViewDay.SharedProps.AppearancesSmall.Appearance = appearance75;
            toolNewViewDay.SharedProps.Caption = "Day";
            toolNewViewDay.SharedProps.Category = "View";
            toolNewViewDay.SharedProps.Visible = false;
            appearance76.Image = 28;
            toolNewViewWeek.SharedProps.AppearancesSmall.Appearance = appearance76;
            toolNewViewWeek.SharedProps.Caption = "Week";
            toolNewViewWeek.SharedProps.Category = "View";
            toolNewViewWeek.SharedProps.Visible = false;
            appearance77.Image = 29;
            toolNewViewMonth.SharedProps.AppearancesSmall.Appearance = appearance77;
            toolNewViewMonth.SharedProps.Caption = "Month";
            toolNewViewMonth.SharedProps.Category = "View";
            toolNewViewMonth.SharedProps.Visible = false;
            appearance78.Image = 31;
            toolNewViewQuarter.SharedProps.AppearancesSmall.Appearance = appearance78;
            toolNewViewQuarter.SharedProps.Caption = "Quarter";
            toolNewViewQuarter.SharedProps.Category = "View";
            toolNewViewQuarter.SharedProps.Visible = false;
            appearance79.Image = 27;
            toolNewViewYear.SharedProps.AppearancesSmall.Appearance = appearance79;
            toolNewViewYear.SharedProps.Caption = "Year";
            toolNewViewYear.SharedProps.Category = "View";
            toolNewViewYear.SharedProps.Visible = false;
            appearance80.Image = 8;
            menuHelpAbout2.SharedProps.AppearancesSmall.Appearance = appearance80;
            menuHelpAbout2.SharedProps.Caption = "&About EltaRia...";
            menuHelpAbout2.SharedProps.Category = "Help";
            appearance81.Image = 23;
            menuNewDefault.SharedProps.AppearancesSmall.Appearance = appearance81;
            menuNewDefault.SharedProps.Caption = "&Schedule Entry";
            menuNewDefault.SharedProps.Category = "New";
            menuNewDefault.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyInMenus;
            menuNew.DropDownArrowStyle = Infragistics.Win.UltraWinToolbars.DropDownArrowStyle.Segmented;
            appearance83.Image = 23;
            menuNew.InstanceProps.AppearancesSmall.Appearance = appearance83;
            menuNew.InstanceProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyInMenus;
            menuNew.Settings.PopupStyle = Infragistics.Win.UltraWinToolbars.PopupStyle.Toolbar;
            menuNew.Settings.ToolDisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyInMenus;
            appearance88_2.Image = 23;
            menuNew.SharedProps.AppearancesSmall.Appearance = appearance88_2;
            menuNew.SharedProps.Caption = "&New";
            menuNew.SharedProps.Category = "New";
            menuNew.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyInMenus;
            toolMainNewSchEntry.InstanceProps.IsFirstInGroup = true;
            toolMainNewProject.InstanceProps.IsFirstInGroup = true;
            menuNew.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            toolMainNewSchEntry,
            toolMainNewProject,
            toolMainNewClient,
            toolMainNewResource});
            appearance69_2.Image = resources.GetObject("appearance57.Image");
            toolNewClassNewClient.SharedProps.AppearancesSmall.Appearance = appearance69_2;
            toolNewClassNewClient.SharedProps.Caption = "&Client";
            toolNewClassNewClient.SharedProps.Category = "New";
            appearance70_2.Image = resources.GetObject("appearance58.Image");
            toolNewClassNewResource.SharedProps.AppearancesSmall.Appearance = appearance70_2;
            toolNewClassNewResource.SharedProps.Caption = "&Resource";
            toolNewClassNewResource.SharedProps.Category = "New";
            appearance74.Image = resources.GetObject("appearance59.Image");
            toolNewClassNewEntry.SharedProps.AppearancesSmall.Appearance = appearance74;
            toolNewClassNewEntry.SharedProps.Caption = "&Schedule Entry";
            toolNewClassNewEntry.SharedProps.Category = "New";
            popupMainEditContextComplete2.SharedProps.Caption = "Mark Assignment Complete...";
            appearance98.Image = resources.GetObject("appearance60.Image");
            toolMainNewProject2.SharedProps.AppearancesSmall.Appearance = appearance98;
            toolMainNewProject2.SharedProps.Caption = "&Project";
            toolMainNewProject2.SharedProps.Category = "New";
            toolMainFilePrint2.SharedProps.Caption = "&Print...";
            toolMainFilePrint2.SharedProps.Category = "File";
            toolMainFilePrint2.SharedProps.Enabled = false;
            toolMainFilePrint2.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlP;
            toolMainFilePrint2.SharedProps.Visible = false;
            toolMainFilePrintPreview2.SharedProps.Caption = "Print Pre&view...";
            toolMainFilePrintPreview2.SharedProps.Category = "File";
            toolMainFilePrintPreview2.SharedProps.Enabled = false;
            toolMainFilePrintPreview2.SharedProps.Visible = false;
            toolMainProcess2.SharedProps.Caption = "&Actions";
            toolMainProcess2.SharedProps.Category = "Actions";
            toolMainProcess2.SharedProps.Enabled = false;
            toolMainProcess2.SharedProps.Visible = false;
            ultraAppearance57.Image = 22;
            menuProcessDelete.SharedProps.AppearancesSmall.Appearance = ultraAppearance57;
            menuProcessDelete.SharedProps.Caption = "Delete";
            menuProcessDelete.SharedProps.Category = "Edit";
            menuProcessDelete.SharedProps.Enabled = false;
            menuMainViewArrange.SharedProps.Caption = "&Arrange By";
            menuMainViewArrange.SharedProps.Category = "View";
            toolMainViewNavigationPane.Checked = true;
            toolMainViewNavigationPane.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
            toolMainViewNavigationPane.SharedProps.Caption = "Na&vigation Pane";
            toolMainViewNavigationPane.SharedProps.Category = "View";
            toolMainViewNavigationPane.SharedProps.MergeType = Infragistics.Win.UltraWinToolbars.MenuMergeType.ReplaceSource;
            menuMainViewToolbars.SharedProps.Caption = "&Toolbars";
            menuMainViewToolbars.SharedProps.Category = "View";
            menuMainViewToolbars.SharedProps.MergeOrder = 1;
            toolMainViewElTopMain.Checked = true;
            toolMainViewElTopMain.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
            menuMainViewToolbars.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            toolMainViewElTopMain});
            toolMainViewStatusBar.Checked = true;
            toolMainViewStatusBar.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
            toolMainViewStatusBar.SharedProps.Caption = "&Status Bar";
            toolMainViewStatusBar.SharedProps.Category = "View";
            toolMainViewStatusBar.SharedProps.MergeOrder = 1;
            toolMainViewStatusBar.SharedProps.MergeType = Infragistics.Win.UltraWinToolbars.MenuMergeType.ReplaceSource;
            toolMruList.DisplayCheckmark = false;
            toolMruList.MaxItemsToDisplay = 5;
            toolMruList.SharedProps.Caption = "MRUList";
            toolMruList.SharedProps.Category = "File";
            toolMainViewToolbarsMainMenu.Checked = true;
            toolMainViewToolbarsMainMenu.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
            toolMainViewToolbarsMainMenu.SharedProps.Caption = "Standard";
            toolMainViewToolbarsMainMenu.SharedProps.Category = "View";
            appearance73.Image = 17;
            toolMainToolsIntegration.SharedProps.AppearancesSmall.Appearance = appearance73;
            toolMainToolsIntegration.SharedProps.Caption = "&Import CaseWare Resources";
            toolMainToolsIntegration.SharedProps.Category = "Tools";
            toolMainButton1.SharedProps.Caption = "ButtonTool1";
            toolNewGoScheduling.Checked = true;
            toolNewGoScheduling.OptionSetKey = "NavigationOption";
            appearance84.Image = 0;
            toolNewGoScheduling.SharedProps.AppearancesSmall.Appearance = appearance84;
            toolNewGoScheduling.SharedProps.Caption = "Scheduling";
            toolNewGoScheduling.SharedProps.Category = "Go";
            toolNewGoScheduling.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyInMenus;
            toolNewGoClients.OptionSetKey = "NavigationOption";
            appearance97.Image = 1;
            toolNewGoClients.SharedProps.AppearancesSmall.Appearance = appearance97;
            toolNewGoClients.SharedProps.Caption = "Clients";
            toolNewGoClients.SharedProps.Category = "Go";
            toolNewGoClients.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyInMenus;
            toolNewGoResources.OptionSetKey = "NavigationOption";
            appearance99.Image = 3;
            toolNewGoResources.SharedProps.AppearancesSmall.Appearance = appearance99;
            toolNewGoResources.SharedProps.Caption = "Resources";
            toolNewGoResources.SharedProps.Category = "Go";
            toolNewGoResources.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyInMenus;
            toolNewGoProjects.OptionSetKey = "NavigationOption";
            appearance113.Image = 2;
            toolNewGoProjects.SharedProps.AppearancesSmall.Appearance = appearance113;
            toolNewGoProjects.SharedProps.Caption = "Projects";
            toolNewGoProjects.SharedProps.Category = "Go";
            toolNewGoProjects.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyInMenus;
            toolProcMenuAdmin.SharedProps.Caption = "Admin";
            toolProcMenuAdmin.SharedProps.Category = "Tools";
            menuAdminSecurity.InstanceProps.IsFirstInGroup = true;
            toolProcMenuAdmin.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            menuAdminProject,
            menuAdminResource,
            menuAdminClient,
            suToolAdminEmailTemplates,
            menuAdminSecurity});
            menuProcessAdmin.SharedProps.Caption = "Project Types";
            menuProcessAdmin.SharedProps.Category = "Tools";
            menuAdminEmpPosition.SharedProps.Caption = "Resource Positions";
            menuAdminEmpLeaveType.SharedProps.Caption = "Leave Types";
            menuAdminEmpLeaveType.SharedProps.Category = "Tools";
            menuProjectAdmin.SharedProps.Caption = "Project";
            menuProjectAdmin.SharedProps.Category = "Tools";
            menuProjectAdmin.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            menuProjTypes,
            menuProjMilestones,
            menuProjInvoiceType});
            menuEmployeeAdmin.SharedProps.Caption = "Resource";
            menuEmployeeAdmin.SharedProps.Category = "Tools";
            menuEmployeeAdmin.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            menuEmpPosition,
            menuEmpLeaveType,
            menuEmpPublicHols});
            appearance119.Image = 22;
            suToolAdminInvoiceTypes.SharedProps.AppearancesSmall.Appearance = appearance119;
            suToolAdminInvoiceTypes.SharedProps.Caption = "Invoice Types";
            suToolAdminInvoiceTypes.SharedProps.Category = "Tools";
            suToolAdminProjectMilestones.SharedProps.Caption = "Project Milestones";
            suToolAdminProjectMilestones.SharedProps.Category = "Tools";
            menuClientAdmin.SharedProps.Caption = "Client";
            menuClientAdmin.SharedProps.Category = "Tools";
            menuClientAdmin.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            menuClientGroups});
            toolAdminClientGroups.SharedProps.Caption = "Client Groups";
            ultraAppearance45.Image = 18;
            toolMainToolsImport.SharedProps.AppearancesSmall.Appearance = ultraAppearance45;
            toolMainToolsImport.SharedProps.Caption = "Import...";
            toolMainToolsImport.SharedProps.Category = "File";
            toolMainToolsImport.SharedProps.Enabled = false;
            appearance49.Image = 21;
            menuToolEmailTemplates.SharedProps.AppearancesSmall.Appearance = appearance49;
            menuToolEmailTemplates.SharedProps.Caption = "Email Templates";
            menuToolEmailTemplates.SharedProps.Category = "Tools";
            menuToolSecurity.SharedProps.Caption = "Security";
            menuToolSecurity.SharedProps.Category = "Tools";
            menuToolSecurity.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            menuToolUsers,
            menuToolRoles,
            menuToolFunctions});
            suToolAdminRoles.SharedProps.Caption = "Roles";
            suToolAdminFunctions.SharedProps.Caption = "Functions";
            suToolAdminFunctions.SharedProps.Category = "Tools";
            suToolAdminFunctions.SharedProps.Visible = false;
            suToolAdminUsers.SharedProps.Caption = "Users";
            suToolAdminPublicHolidays.SharedProps.Caption = "Public Holidays";
            suToolAdminProjectSubStatuses.SharedProps.Caption = "Project Sub Statuses";
            suToolAdminProjectSubStatuses.SharedProps.Category = "Tools";
            appearance89.Image = 3;
            toolMainFileChangeUser2.SharedProps.AppearancesSmall.Appearance = appearance89;
            toolMainFileChangeUser2.SharedProps.Caption = "Change User";
            toolMainFileChangeUser2.SharedProps.Enabled = false;
            appearance92.Image = 23;
            menuToolLicense2.SharedProps.AppearancesSmall.Appearance = appearance92;
            menuToolLicense2.SharedProps.Caption = "License...";
            menuToolLicense2.SharedProps.Category = "Tools";
            this.toolBarManager.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            toolMainFile2,
            toolNewFileNew,
            toolNewFileOpen,
            toolNewFileExit,
            toolNewFileClose,
            toolNewFileBackup,
            toolNewFileDelete,
            toolNewFileRestore,
            toolMainEdit2,
            toolMainView2,
            toolMainProcessMenu,
            toolMainTools2,
            toolMainHelp2,
            toolNewEditUndo,
            toolNewEditRedo,
            toolNewEditCut,
            toolNewEditCopy,
            toolNewEditPaste,
            toolNewEditClear,
            toolNewEditSelectAll,
            toolNewProcPractice,
            toolNewProccClient,
            toolNewToolsReports,
            toolNewProcDelEmpType,
            popMainEditContext2,
            toolNewProcEdit,
            toolNewProcNew,
            toolProcFind,
            toolMainGo2,
            toolMainGoPrac,
            toolMainGoClients,
            toolNewGoEmployees,
            toolNewGoAssignments,
            menuToolTools,
            toolNewViewDay,
            toolNewViewWeek,
            toolNewViewMonth,
            toolNewViewQuarter,
            toolNewViewYear,
            menuHelpAbout2,
            menuNewDefault,
            menuNew,
            toolNewClassNewClient,
            toolNewClassNewResource,
            toolNewClassNewEntry,
            popupMainEditContextComplete2,
            toolMainNewProject2,
            toolMainFilePrint2,
            toolMainFilePrintPreview2,
            toolMainProcess2,
            menuProcessDelete,
            menuMainViewArrange,
            toolMainViewNavigationPane,
            menuMainViewToolbars,
            toolMainViewStatusBar,
            toolMruList,
            toolMainViewToolbarsMainMenu,
            toolMainToolsIntegration,
            toolMainButton1,
            toolNewGoScheduling,
            toolNewGoClients,
            toolNewGoResources,
            toolNewGoProjects,
            toolProcMenuAdmin,
            menuProcessAdmin,
            menuAdminEmpPosition,
            menuAdminEmpLeaveType,
            menuProjectAdmin,
            menuEmployeeAdmin,
            suToolAdminInvoiceTypes,
            suToolAdminProjectMilestones,
            menuClientAdmin,
            toolAdminClientGroups,
            toolMainToolsImport,
            menuToolEmailTemplates,
            menuToolSecurity,
            suToolAdminRoles,
            suToolAdminFunctions,
            suToolAdminUsers,
            suToolAdminPublicHolidays,
            suToolAdminProjectSubStatuses,
            toolMainFileChangeUser2,
            menuToolLicense2});
            this.toolBarManager.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.toolBarManager_ToolClick);
            // 
            // _MainForm_Toolbars_Dock_Area_Left
            // 
            this._MainForm_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._MainForm_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Control;
            this._MainForm_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._MainForm_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._MainForm_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 27);
            this._MainForm_Toolbars_Dock_Area_Left.Name = "_MainForm_Toolbars_Dock_Area_Left";
            this._MainForm_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 727);
            this._MainForm_Toolbars_Dock_Area_Left.ToolbarsManager = this.toolBarManager;
            // 
            // _MainForm_Toolbars_Dock_Area_Right
            // 
            this._MainForm_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._MainForm_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Control;
            this._MainForm_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._MainForm_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._MainForm_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(935, 27);
            this._MainForm_Toolbars_Dock_Area_Right.Name = "_MainForm_Toolbars_Dock_Area_Right";
            this._MainForm_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 727);
            this._MainForm_Toolbars_Dock_Area_Right.ToolbarsManager = this.toolBarManager;
            // 
            // _MainForm_Toolbars_Dock_Area_Top
            // 
            this._MainForm_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._MainForm_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.Control;
            this._MainForm_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._MainForm_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._MainForm_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._MainForm_Toolbars_Dock_Area_Top.Name = "_MainForm_Toolbars_Dock_Area_Top";
            this._MainForm_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(935, 27);
            this._MainForm_Toolbars_Dock_Area_Top.ToolbarsManager = this.toolBarManager;
            // 
            // _MainForm_Toolbars_Dock_Area_Bottom
            // 
            this._MainForm_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._MainForm_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Control;
            this._MainForm_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._MainForm_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._MainForm_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 754);
            this._MainForm_Toolbars_Dock_Area_Bottom.Name = "_MainForm_Toolbars_Dock_Area_Bottom";
            this._MainForm_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(935, 0);
            this._MainForm_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.toolBarManager;
            // 
            // practiceBindingSource
            // 
            this.practiceBindingSource.DataSource = typeof(EltaRia.BusinessLayer.Practice);
            // 
            // openPracticeFileDialog
            // 
            this.openPracticeFileDialog.Filter = "EltaRia Files (*.scw) | *.scw";
            this.openPracticeFileDialog.Title = "Open EltaRia Practice File";
            // 
            // exportToExcelFileDialog
            // 
            this.exportToExcelFileDialog.DefaultExt = "xls";
            this.exportToExcelFileDialog.Filter = "Excel Files (*.xls) | *.xls";
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editProjectMenu,
            this.scheduleProjectMenu});
            this.contextMenu.Name = "contextMenuStrip1";
            this.contextMenu.Size = new System.Drawing.Size(163, 48);
            // 
            // editProjectMenu
            // 
            this.editProjectMenu.Name = "editProjectMenu";
            this.editProjectMenu.Size = new System.Drawing.Size(162, 22);
            this.editProjectMenu.Text = "Edit Project";
            this.editProjectMenu.Click += new System.EventHandler(this.editProjectMenu_Click);
            // 
            // scheduleProjectMenu
            // 
            this.scheduleProjectMenu.Name = "scheduleProjectMenu";
            this.scheduleProjectMenu.Size = new System.Drawing.Size(162, 22);
            this.scheduleProjectMenu.Text = "Schedule Project";
            this.scheduleProjectMenu.Click += new System.EventHandler(this.scheduleProjectMenu_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(935, 777);
            this.Controls.Add(this.mainPanel);
            this.Controls.Add(this.BottomSplit);
            this.Controls.Add(this.TopLabel);
            this.Controls.Add(this.RightSplit);
            this.Controls.Add(this.LeftSplit);
            this.Controls.Add(this.TopSplit);
            this.Controls.Add(this.ExplorerBarMain);
            this.Controls.Add(this._MainForm_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._MainForm_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._MainForm_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._MainForm_Toolbars_Dock_Area_Bottom);
            this.Controls.Add(this.StatusBar);
            this.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.practiceBindingSource, "PracticeName", true));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainForm";
            this.Text = "EltaRia";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.ultraExplorerBarContainerControl1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.unscheduledProjectTree)).EndInit();
            this.SelectedAssignmentPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scheduleMonthView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.calendarTree)).EndInit();
            this.ultraExplorerBarContainerControl4.ResumeLayout(false);
            this.ProjectGridPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.AssignmentGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.projectBindingSource)).EndInit();
            this.ProjectMainPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.AssignmentTree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProjectViewOption)).EndInit();
            this.ultraExplorerBarContainerControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ClientTree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ClientViewOption)).EndInit();
            this.ultraExplorerBarContainerControl3.ResumeLayout(false);
            this.ResourceMainPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.EmployeeTree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EmployeeViewOption)).EndInit();
            this.ultraExplorerBarContainerControl5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.reportTree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ExplorerBarMain)).EndInit();
            this.ExplorerBarMain.ResumeLayout(false);
            this.mainPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.projectTypeDropDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.projectTypeBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolBarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.practiceBindingSource)).EndInit();
            this.contextMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
