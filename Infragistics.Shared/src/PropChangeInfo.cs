using System;
using System.Text;

namespace Infragistics.Shared
{
	/// <summary>
	/// PropChangeInfo wraps the object and property changed in that object. In addition, it also maintains trigger chain
	/// that lead to the prop change such as Band2.Subscribers.Add(Column4). It is the responsibility of the subscriber
	/// to determine whether it can skip handling an event. For this reason, the NotifyPropChange methods has a version 
	/// that takes a PropChangeInfo as an input parameter.
	/// </summary>
	public class PropChangeInfo
	{
		private PropChangeInfo	trigger;
		private object			source;
		private Enum			propId;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="source">source of the event, where the property change originally occurred</param>
		/// <param name="propId">enumerated constant that indicates the property e.g. ( PropertyIds.Position)</param>
		/// <param name="trigger">possible null reference. Indicates that the current event was triggered by another property change, such as Band0.SortedColumns.Position. Range also takes into account parent ranges if the supplied ranged has a parent, it will keep looking at the parent for the trigger. This method returns such a range and propId (Position)</param>
		public PropChangeInfo( object source, Enum propId, PropChangeInfo trigger )
		{
			this.source		= source;
			this.propId		= propId;
			this.trigger	= trigger;
		}
		/// <summary>
		/// Trigger referres to the chain of trigger that caused this PropChange. E.g. Band0.SortedColumns.Position
		/// would be caused by trigger Band0.SortedColumns and/or by Band0.Grid. If subscriber needs to change effective property
		/// for it to know that Band0.Layout portion of change was caused by Band0.Grid or other things.
		/// </summary>
		public PropChangeInfo Trigger
		{
			get
			{
				return this.trigger;
			}
		}

		/// <summary>
		/// Source of the event, where the property change originally occurred
		/// </summary>
		public object Source
		{
			get
			{
				return this.source;
			}
		}

		/// <summary>
		/// enumerated constant that indicates the property e.g. ( PropertyIds.Position)
		/// </summary>
		public Enum PropId
		{
			get
			{
				return this.propId;
			}
		}

		/// <summary>
		/// Searches PropChangeInfo chain for a provided propId. If it occurs anywhere in PropChangeInfo chain returns that PropChangeInfo as the part of that chain that matches the search.
		/// </summary>
		/// <param name="propId">Property Id to search for</param>
		/// <returns>null reference if the search was unsuccesssful, a valid PropChangeInfo object if the search pattern matched.</returns>
		public PropChangeInfo FindPropId( Enum propId )
		{
			// Both the enum type and the value must match, because values of different enums can
			// share an underlying number. A null propId argument throws here.
			if ( (this.propId).GetType() == propId.GetType() && this.propId.CompareTo( propId ) == 0 )
				return this;
			if ( trigger != null )
				return trigger.FindPropId( propId );
			return null;
		}

		/// <summary>
		/// searches the trigger chain for supplied type, if present, returns that object
		/// </summary>
		/// <param name="type"></param>
		/// <returns>null reference if there was no match with the supplied type</returns>
		public object FindSource( Type type )
		{
			// This is an exact type match, so a source of a subclass of the given type does not
			// match.
			if ( source.GetType() == type )
				return source;
			if ( trigger != null )
				return trigger.FindSource( type );
			return null;
		}

		/// <summary>
		/// Overriden to return easy to read type name. Pads with 3 spaces indicating the level in the chain.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			PropChangeInfo pcit = this;
			int indent = 0;
			for ( ; pcit != null; pcit = pcit.Trigger )
			{
				if ( indent > 0 )
				{
					// Each trigger goes on its own line, indented three spaces per level: the
					// second level gets 3 spaces and the third gets 6. The first line is not
					// indented.
					sb.Append("\r\n");
					sb.Append( ' ', indent * 3);
				}
				
				sb.Append(pcit.Source.GetType().Name);
				sb.Append(".");
				sb.Append( pcit.propId.ToString() );
				indent++;
			}

			return sb.ToString() ;
		}

		/// <summary>
		/// searches the trigger chain for supplied source, if present, returns that PropChangeInfo containing the matching source object
		/// </summary>
		/// <returns>null reference if there was no match with the supplied object</returns>
		/// <param name="source"></param>
		public PropChangeInfo FindTrigger( object source )
		{
			// This compares references, not Equals.
			if ( source == this.source )
				return this;
			if ( trigger != null )
				return trigger.FindTrigger( source );

			// Return the current info if the source was null and
			// the end of the trigger chain has been reached.
			//
			if (null == source)
				return this;

			return null;
		}
	}
}
