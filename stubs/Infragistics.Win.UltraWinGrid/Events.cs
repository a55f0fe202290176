// Stand-in for the events and the export interface of the suite's grid library
// (Infragistics.Win.UltraWinGrid) that the program's forms and the Excel exporter use.
using System;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinGrid
{
	public delegate void InitializeLayoutEventHandler(object sender, InitializeLayoutEventArgs e);
	public delegate void InitializeRowEventHandler(object sender, InitializeRowEventArgs e);
	public delegate void DoubleClickRowEventHandler(object sender, DoubleClickRowEventArgs e);
	public delegate void AfterSelectChangeEventHandler(object sender, AfterSelectChangeEventArgs e);
	public delegate void CellEventHandler(object sender, CellEventArgs e);
	public delegate void RowSelectedEventHandler(object sender, RowSelectedEventArgs e);

	public class InitializeLayoutEventArgs : EventArgs
	{
		private readonly UltraGridLayout layout;
		public InitializeLayoutEventArgs(UltraGridLayout layout) { this.layout = layout; }
		public UltraGridLayout Layout { get { return this.layout; } }
	}

	public class InitializeRowEventArgs : EventArgs
	{
		private readonly UltraGridRow row;
		private readonly bool reInitialize;
		public InitializeRowEventArgs(UltraGridRow row, bool reInitialize) { this.row = row; this.reInitialize = reInitialize; }
		public UltraGridRow Row { get { return this.row; } }
		public bool ReInitialize { get { return this.reInitialize; } }
	}

	public class DoubleClickRowEventArgs : EventArgs
	{
		private readonly UltraGridRow row;
		private readonly RowArea rowArea;
		public DoubleClickRowEventArgs(UltraGridRow row, RowArea rowArea) { this.row = row; this.rowArea = rowArea; }
		public UltraGridRow Row { get { return this.row; } }
		public RowArea RowArea { get { return this.rowArea; } }
	}

	public class AfterSelectChangeEventArgs : EventArgs
	{
		private readonly Type type;
		public AfterSelectChangeEventArgs(Type type) { this.type = type; }
		public Type Type { get { return this.type; } }
	}

	public class CellEventArgs : EventArgs
	{
		private readonly UltraGridCell cell;
		public CellEventArgs(UltraGridCell cell) { this.cell = cell; }
		public UltraGridCell Cell { get { return this.cell; } }
	}

	public class RowSelectedEventArgs : EventArgs
	{
		private readonly UltraGridRow row;
		public RowSelectedEventArgs(UltraGridRow row) { this.row = row; }
		public UltraGridRow Row { get { return this.row; } }
	}

	/// <summary>What an exporter may ask of the grid's walk after it processed a row.</summary>
	public class ProcessRowParams
	{
		public bool SkipDescendants;
		public bool SkipSiblings;
		public bool TerminateExport;
	}

	/// <summary>Receives the grid's rows, each followed by its descendants, from UltraGridBase.Export.</summary>
	public interface IUltraGridExporter
	{
		void BeginExport(UltraGridLayout exportLayout, RowsCollection rows);
		void ProcessRow(UltraGridRow row, ProcessRowParams processRowParams);
		void EndExport(bool canceled);
	}
}
