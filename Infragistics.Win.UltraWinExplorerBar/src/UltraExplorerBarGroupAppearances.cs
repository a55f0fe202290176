/*
 * Holds the group-level appearance slots of an explorer bar group settings object, each slot kept
 * in an AppearanceHolder that is created lazily the first time its property is read or written.
 * Each property getter and setter attaches its holder to the owning explorer bar's Appearances
 * collection whenever one can be reached through the group settings. Each setter raises a property
 * change with a matching PropertyIds value, except while an InitializeFrom copy is running.
 * Changes made inside a held appearance come back through OnSubObjectPropChanged, which maps the
 * changed appearance to the right PropertyIds value. Binary serialization writes only the slots
 * that pass their ShouldSerialize check, and the deserialization constructor reads them back by
 * name through a shared lookup table. After deserialization, Initialize must be called to connect
 * the restored holders to the settings, the collection and the change handler.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Collections;
using System.Runtime.Serialization;
using System.Security.Permissions;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;


namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// This class contains the appearance objects for an UltraExplorerBarGroup.
	/// </summary>
	[ TypeConverter( typeof( ExpandableObjectConverter ) ),
	Serializable ]
	public class UltraExplorerBarGroupAppearances : SubObjectBase, ISerializable
	{
        #region Private Data Members

        /// <summary>
        /// Owning settings object and the only route to the explorer bar and its shared Appearances
        /// collection. It is null after the parameterless constructor and after the deserialization
        /// constructor, and stays null until Initialize assigns it, so ExplorerBar returns null in
        /// the meantime.
        /// </summary>
        private UltraExplorerBarGroupSettings groupSettings = null;

        /// <summary>
        /// Backing holder for ActiveAppearance. Like every holder field here it stays null until
        /// its property is first read or written, until deserialization restores it, or until
        /// InitializeFrom copies into it.
        /// </summary>
        private AppearanceHolder activeAppearanceHolder = null;
        /// <summary>
        /// Backing holder for ActiveHeaderAppearance; null means the slot was never touched, and
        /// HasActiveHeaderAppearance then reports false without creating anything.
        /// </summary>
        private AppearanceHolder activeHeaderAppearanceHolder = null;
        /// <summary>
        /// Backing holder for the base Appearance slot; OnSubObjectPropChanged tests this holder
        /// before all the others.
        /// </summary>
        private AppearanceHolder appearanceHolder = null;
        /// <summary>
        /// Backing holder for EditAppearance, created on first access like the others.
        /// </summary>
        private AppearanceHolder editAppearanceHolder = null;
        /// <summary>
        /// Backing holder for HeaderAppearance, created on first access like the others.
        /// </summary>
        private AppearanceHolder headerAppearanceHolder = null;
        /// <summary>
        /// Backing holder for HeaderHotTrackAppearance, created on first access like the others.
        /// </summary>
        private AppearanceHolder headerHotTrackAppearanceHolder = null;
        /// <summary>
        /// Backing holder for HotTrackAppearance, created on first access like the others.
        /// </summary>
        private AppearanceHolder hotTrackAppearanceHolder = null;
        /// <summary>
        /// Backing holder for SelectedAppearance, created on first access like the others.
        /// </summary>
        private AppearanceHolder selectedAppearanceHolder = null;
        /// <summary>
        /// Backing holder for SelectedHeaderAppearance, created on first access like the others.
        /// </summary>
        private AppearanceHolder selectedHeaderAppearanceHolder = null;
        /// <summary>
        /// Backing holder for ScrollButtonAppearance, created on first access like the others.
        /// </summary>
        private AppearanceHolder scrollButtonAppearanceHolder = null;
        /// <summary>
        /// Backing holder for ScrollButtonHotTrackAppearance, created on first access like the
        /// others.
        /// </summary>
        private AppearanceHolder scrollButtonHotTrackAppearanceHolder = null;
		/// <summary>
		/// Backing holder for ItemAreaAppearance, created on first access like the others.
		/// </summary>
		private AppearanceHolder itemAreaAppearanceHolder = null;

        /// <summary>
        /// True only while InitializeFrom is copying from a source object. The property setters
        /// check it and skip NotifyPropChange, so a copy that fills many slots does not raise one
        /// notification per slot. The Reset methods do not consult it.
        /// </summary>
        private bool isInitializing = false;
        /// <summary>
        /// Backing holder for NavigationPaneHeaderAppearance, created on first access like the
        /// others.
        /// </summary>
        private AppearanceHolder navigationPaneHeaderAppearanceHolder = null;
        /// <summary>
        /// Backing holder for NavigationOverflowButtonAppearance, created on first access like the
        /// others.
        /// </summary>
        private AppearanceHolder navigationOverflowButtonAppearanceHolder = null;
        /// <summary>
        /// Backing holder for NavigationOverflowButtonHotTrackAppearance, created on first access
        /// like the others.
        /// </summary>
        private AppearanceHolder navigationOverflowButtonHotTrackAppearanceHolder = null;
        /// <summary>
        /// Backing holder for NavigationOverflowButtonSelectedAppearance, created on first access
        /// like the others.
        /// </summary>
        private AppearanceHolder navigationOverflowButtonSelectedAppearanceHolder = null;

        /// <summary>
        /// Shared name-to-index table, built by the first deserialization and reused by every later
        /// one. It maps each serialized entry name to a SerializationInfoIndex value, so the
        /// constructor can switch on an enum instead of comparing strings for every entry.
        /// </summary>
        private static Hashtable s_serializationInfoIndexLookup = null;

        /// <summary>
        /// One member per serialized entry: the sixteen appearance slots plus Tag, seventeen in
        /// all. A new slot needs a member here, a matching key in the lookup table and a case in
        /// the deserialization switch, or its entry is silently skipped on load.
        /// </summary>
        private enum SerializationInfoIndex
        {
            /// <summary>
            /// Members are matched by the lookup table and the switch, not by numeric value, so
            /// their order here does not affect reading or writing.
            /// </summary>
            ActiveAppearance,
            ActiveHeaderAppearance,
            Appearance,
            EditAppearance,
            HeaderAppearance,
            HeaderHotTrackAppearance,
            HotTrackAppearance,
            NavigationOverflowButtonAppearance,
            NavigationOverflowButtonHotTrackAppearance,
            NavigationOverflowButtonSelectedAppearance,
            NavigationPaneHeaderAppearance,
            SelectedAppearance,
            SelectedHeaderAppearance,
            ScrollButtonAppearance,
            ScrollButtonHotTrackAppearance,
            ItemAreaAppearance,
            /// <summary>
            /// Tag is not an appearance holder: its entry is handed to DeserializeTag on load, and
            /// GetObjectData writes it through SerializeTag.
            /// </summary>
            Tag
        }

        #endregion  /// Private Data Members

        #region Constructor
        /// <summary>
        /// Creates an instance with no settings owner; Clone relies on it. With groupSettings null,
        /// ExplorerBar returns null, so holders created through the properties get no Collection
        /// until Initialize is called or a later access finds an explorer bar.
        /// </summary>
        internal UltraExplorerBarGroupAppearances( )
		{
		}


        /// <summary>
        /// Owned construction. The holders are still created lazily, and each one picks up the
        /// explorer bar's Appearances collection the first time its property is touched while the
        /// settings can reach a bar.
        /// </summary>
        internal UltraExplorerBarGroupAppearances( UltraExplorerBarGroupSettings groupSettings )
        {
            // Stored as given, without a null check; a null here behaves like the parameterless
            // constructor, since ExplorerBar then returns null.
            this.groupSettings = groupSettings;
		}

        #endregion  /// Constructor


        #region Constructor for Deserialization
        /// <summary>
        /// Initializes a new <b>UltraExplorerBarGroupAppearances</b> instance
        /// </summary>
        /// <param name="info">A <b>SerializationInfo</b> object holding the serialized data.</param>
        /// <param name="context">A <b>StreamingContext</b> object.</param>
        protected UltraExplorerBarGroupAppearances(SerializationInfo info, StreamingContext context)
        {
			// Populate a lookup table to avoid excessive string comparisons below.
			if (null == s_serializationInfoIndexLookup)
			{ 
				// Initial capacity is the number of enum names, seventeen, and the 0.5 load factor
				// keeps the table sparse so lookups rarely collide.
				Hashtable deserializationLookup = new Hashtable(Enum.GetNames(typeof(SerializationInfoIndex)).Length, 0.5f);

				// Each key must match exactly the name that GetObjectData writes for that slot; a
				// key that differs from the written name means that entry is never read back.
				deserializationLookup.Add("ActiveAppearance", SerializationInfoIndex.ActiveAppearance); 
				deserializationLookup.Add("ActiveHeaderAppearance", SerializationInfoIndex.ActiveHeaderAppearance); 
				// The plain name Appearance maps to the base slot and is separate from the longer
				// names that contain it; the lookup is an exact string match, so no prefix overlap
				// arises.
				deserializationLookup.Add("Appearance", SerializationInfoIndex.Appearance); 
				deserializationLookup.Add("EditAppearance", SerializationInfoIndex.EditAppearance); 
				deserializationLookup.Add("HeaderAppearance", SerializationInfoIndex.HeaderAppearance); 
				deserializationLookup.Add("HeaderHotTrackAppearance", SerializationInfoIndex.HeaderHotTrackAppearance); 
				deserializationLookup.Add("HotTrackAppearance", SerializationInfoIndex.HotTrackAppearance); 
				// The three overflow-button names differ only by suffix; each must map to its own
				// member or two slots would collapse into one field on load.
				deserializationLookup.Add("NavigationOverflowButtonAppearance", SerializationInfoIndex.NavigationOverflowButtonAppearance); 
				deserializationLookup.Add("NavigationOverflowButtonHotTrackAppearance", SerializationInfoIndex.NavigationOverflowButtonHotTrackAppearance); 
				deserializationLookup.Add("NavigationOverflowButtonSelectedAppearance", SerializationInfoIndex.NavigationOverflowButtonSelectedAppearance); 
				deserializationLookup.Add("NavigationPaneHeaderAppearance", SerializationInfoIndex.NavigationPaneHeaderAppearance); 
				deserializationLookup.Add("SelectedAppearance", SerializationInfoIndex.SelectedAppearance); 
				deserializationLookup.Add("SelectedHeaderAppearance", SerializationInfoIndex.SelectedHeaderAppearance); 
				deserializationLookup.Add("ScrollButtonAppearance", SerializationInfoIndex.ScrollButtonAppearance); 
				deserializationLookup.Add("ScrollButtonHotTrackAppearance", SerializationInfoIndex.ScrollButtonHotTrackAppearance); 
				deserializationLookup.Add("ItemAreaAppearance", SerializationInfoIndex.ItemAreaAppearance); 
				// Hashtable.Add throws on a repeated key, so each name may appear only once in
				// this list.
				deserializationLookup.Add("Tag", SerializationInfoIndex.Tag);
 
				// The table is published to the static field in one assignment after all seventeen
				// entries are added, so within this constructor the field is either null or
				// complete.
				s_serializationInfoIndexLookup = deserializationLookup;
			}
        
			// Initialize all the private data members.
			this.groupSettings = null;
			// Every holder starts null. Only entries present in the stream fill one in, and the
			// rest stay null, so the matching Has property reports false until that slot is first
			// used.
			this.activeAppearanceHolder = null;
			this.activeHeaderAppearanceHolder = null;
			this.appearanceHolder = null;
			this.editAppearanceHolder = null;
			this.headerAppearanceHolder = null;
			this.headerHotTrackAppearanceHolder = null;
			this.hotTrackAppearanceHolder = null;
			this.selectedAppearanceHolder = null;
			this.selectedHeaderAppearanceHolder = null;
			this.scrollButtonAppearanceHolder = null;
			this.scrollButtonHotTrackAppearanceHolder = null;
			this.itemAreaAppearanceHolder = null;
			// A deserialized object is not in copy mode, so later property sets raise
			// notifications normally.
			this.isInitializing = false;
			this.navigationPaneHeaderAppearanceHolder = null;
			this.navigationOverflowButtonAppearanceHolder = null;
			this.navigationOverflowButtonHotTrackAppearanceHolder = null;
			this.navigationOverflowButtonSelectedAppearanceHolder = null;        // Deserialize each of the properties.
            // Walks every entry in the stream in the order it was written. The order does not
            // matter, because each name selects its own field.
            SerializationInfoEnumerator enumerator = info.GetEnumerator();

            while ( enumerator.MoveNext() )
            {
                // Each entry carries the name and value that SerializeProperty or SerializeTag
                // stored.
                SerializationEntry entry = enumerator.Current;
				// The name is the only thing used to choose a slot; the entry's declared type is
				// not checked here.
				string entryName = entry.Name;

				// An entry with a null name, or with a name missing from the table, yields null
				// from the Hashtable indexer and is skipped. Unknown entries in the stream are
				// therefore ignored instead of failing the load.
				object obj = entryName == null ? null : s_serializationInfoIndexLookup[ entryName ];
				if ( obj == null )
					continue;

				// Unboxes the stored enum value; each case below restores exactly one field.
				switch ( (SerializationInfoIndex)obj )
				{
					case SerializationInfoIndex.ActiveAppearance:
						// Utils.DeserializeProperty reads the entry, and the cast to
						// AppearanceHolder throws if it returns some other type. This constructor
						// neither attaches the holder to a collection nor subscribes to its
						// changes; Initialize does both once the settings owner is known.
						this.activeAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof(AppearanceHolder), null );
						break;
					case SerializationInfoIndex.ActiveHeaderAppearance:
						// Same pattern as the other cases. If a name appears twice in the stream,
						// the later entry overwrites this field.
						this.activeHeaderAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof(AppearanceHolder), null );
						break;
					case SerializationInfoIndex.Appearance:
						// Restores the base slot; until Initialize runs, OnSubObjectPropChanged
						// receives nothing from this holder.
						this.appearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof(AppearanceHolder), null );
						break;
					case SerializationInfoIndex.EditAppearance:
						// Restores the edit slot with the same cast and the same missing wiring as
						// the other cases.
						this.editAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof(AppearanceHolder), null );
						break;
					case SerializationInfoIndex.HeaderAppearance:
						// Restores the header slot; HasHeaderAppearance will then report whatever
						// the restored holder reports.
						this.headerAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof(AppearanceHolder), null );
					    break;
					case SerializationInfoIndex.HeaderHotTrackAppearance:
						// Restores the header hot-track slot.
						this.headerHotTrackAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof(AppearanceHolder), null );
						break;
					case SerializationInfoIndex.HotTrackAppearance:
						// Restores the hot-track slot from an entry named HotTrackAppearance, if
						// the stream holds one.
						this.hotTrackAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof(AppearanceHolder), null );
						break;
					case SerializationInfoIndex.NavigationOverflowButtonAppearance:
						// Restores the navigation overflow button slot.
						this.navigationOverflowButtonAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof(AppearanceHolder), null );
						break;
					case SerializationInfoIndex.NavigationOverflowButtonHotTrackAppearance:
						// Restores the hot-tracked navigation overflow button slot.
						this.navigationOverflowButtonHotTrackAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof(AppearanceHolder), null );
						break;
					case SerializationInfoIndex.NavigationOverflowButtonSelectedAppearance:
						// Restores the selected navigation overflow button slot.
						this.navigationOverflowButtonSelectedAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof(AppearanceHolder), null );
						break;
					case SerializationInfoIndex.NavigationPaneHeaderAppearance:
						// Restores the navigation pane header slot.
						this.navigationPaneHeaderAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof(AppearanceHolder), null );
						break;
					case SerializationInfoIndex.SelectedAppearance:
						// Restores the selected slot.
						this.selectedAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof(AppearanceHolder), null );
						break;
					case SerializationInfoIndex.SelectedHeaderAppearance:
						// Restores the selected header slot.
						this.selectedHeaderAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof(AppearanceHolder), null );
						break;
					case SerializationInfoIndex.ScrollButtonAppearance:
						// Restores the scroll button slot.
						this.scrollButtonAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof(AppearanceHolder), null );
						break;
					case SerializationInfoIndex.ScrollButtonHotTrackAppearance:
						// Restores the hot-tracked scroll button slot.
						this.scrollButtonHotTrackAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof(AppearanceHolder), null );
						break;
					case SerializationInfoIndex.ItemAreaAppearance:
						// Restores the item area slot.
						this.itemAreaAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof(AppearanceHolder), null );
						break;
					case SerializationInfoIndex.Tag:
						// The Tag entry goes to DeserializeTag, which takes the whole
						// SerializationEntry rather than a value already cast here.
						this.DeserializeTag(entry);
						break;
				}
			}
        }

        /// <summary>
        /// Serializes the appearances that are not set to their default values.
        /// </summary>
		/// <param name="info">SerializationInfo</param>
		/// <param name="context">StreamingContext</param>
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // If the active appearance is not the default, then serialize it
            if ( this.ShouldSerializeActiveAppearance( ) )
                Utils.SerializeProperty( info, "ActiveAppearance", this.activeAppearanceHolder );

            // If the active header appearance is not the default, then serialize it
            if ( this.ShouldSerializeActiveHeaderAppearance( ) )
                Utils.SerializeProperty( info, "ActiveHeaderAppearance", this.activeHeaderAppearanceHolder );

            // If the appearance is not the default, then serialize it
            if ( this.ShouldSerializeAppearance() )
                Utils.SerializeProperty( info, "Appearance", this.appearanceHolder );

            // If the appearance is not the default, then serialize it
            if ( this.ShouldSerializeEditAppearance() )
                Utils.SerializeProperty( info, "EditAppearance", this.editAppearanceHolder );

            // If the appearance is not the default, then serialize it
            if ( this.ShouldSerializeHeaderAppearance() )
                Utils.SerializeProperty( info, "HeaderAppearance", this.headerAppearanceHolder );

            // If the appearance is not the default, then serialize it
            if ( this.ShouldSerializeHeaderHotTrackAppearance() )
                Utils.SerializeProperty( info, "HeaderHotTrackAppearance", this.headerHotTrackAppearanceHolder );

            // If the appearance is not the default, then serialize it
            if ( this.ShouldSerializeNavigationOverflowButtonAppearance() )
                Utils.SerializeProperty( info, "NavigationOverflowButtonAppearance", this.navigationOverflowButtonAppearanceHolder );

            // If the appearance is not the default, then serialize it
            if ( this.ShouldSerializeNavigationOverflowButtonSelectedAppearance() )
                Utils.SerializeProperty( info, "NavigationOverflowButtonSelectedAppearance", this.navigationOverflowButtonSelectedAppearanceHolder );

            // If the appearance is not the default, then serialize it
            if ( this.ShouldSerializeNavigationOverflowButtonHotTrackAppearance() )
                Utils.SerializeProperty( info, "NavigationOverflowButtonHotTrackAppearance", this.navigationOverflowButtonHotTrackAppearanceHolder );

            // If the appearance is not the default, then serialize it
            if ( this.ShouldSerializeNavigationPaneHeaderAppearance() )
                Utils.SerializeProperty( info, "NavigationPaneHeaderAppearance", this.navigationPaneHeaderAppearanceHolder );

            // If the appearance is not the default, then serialize it
            if ( this.ShouldSerializeSelectedAppearance() )
                Utils.SerializeProperty( info, "SelectedAppearance", this.selectedAppearanceHolder );

            // If the appearance is not the default, then serialize it
            if ( this.ShouldSerializeSelectedHeaderAppearance() )
                Utils.SerializeProperty( info, "SelectedHeaderAppearance", this.selectedHeaderAppearanceHolder );

            // If the appearance is not the default, then serialize it
            if ( this.ShouldSerializeScrollButtonAppearance() )
                Utils.SerializeProperty( info, "ScrollButtonAppearance", this.scrollButtonAppearanceHolder );

            // If the appearance is not the default, then serialize it
            if ( this.ShouldSerializeScrollButtonHotTrackAppearance() )
                Utils.SerializeProperty( info, "ScrollButtonHotTrackAppearance", this.scrollButtonHotTrackAppearanceHolder );

            // If the appearance is not the default, then serialize it
            if (this.ShouldSerializeItemAreaAppearance()) 
                Utils.SerializeProperty( info, "ItemAreaAppearance", this.itemAreaAppearanceHolder );

            // The tag is written after the appearance entries. On load it is recognised only under
            // the name Tag, and the position of entries in the stream makes no difference.
            this.SerializeTag(info);
        }
        #endregion

		#region OnSubObjectPropChanged
		/// <summary>
        /// Handles the OnSubObjectPropChanged event.
		/// </summary>
		/// <param name="propChange">Information about the subobject property change.</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// Compares the change source with each holder's RootAppearance in turn and forwards
			// the change under the first matching PropertyIds value, passing propChange along so
			// listeners also see the inner change. Each Has check runs first, so an empty slot is
			// never dereferenced. A holder without an appearance never matches, and a source that
			// matches no slot is dropped. Example: an edit inside HeaderAppearance arrives with
			// Source equal to that holder's RootAppearance and leaves as a HeaderAppearance
			// notification.
			if ( this.HasAppearance && this.appearanceHolder.RootAppearance == propChange.Source )
				this.NotifyPropChange( PropertyIds.Appearance, propChange );
			else if ( this.HasActiveAppearance && this.activeAppearanceHolder.RootAppearance == propChange.Source )
				this.NotifyPropChange( PropertyIds.ActiveAppearance, propChange );
			else if ( this.HasActiveHeaderAppearance && this.activeHeaderAppearanceHolder.RootAppearance == propChange.Source )
				this.NotifyPropChange( PropertyIds.ActiveHeaderAppearance, propChange );           
			else if ( this.HasEditAppearance && this.editAppearanceHolder.RootAppearance == propChange.Source )
				this.NotifyPropChange( PropertyIds.EditAppearance, propChange );
			else if ( this.HasHeaderAppearance && this.headerAppearanceHolder.RootAppearance == propChange.Source )
				this.NotifyPropChange( PropertyIds.HeaderAppearance, propChange );
			else if ( this.HasHeaderHotTrackAppearance && this.headerHotTrackAppearanceHolder.RootAppearance == propChange.Source )
				this.NotifyPropChange( PropertyIds.HeaderHotTrackAppearance, propChange );
			else if ( this.HasHotTrackAppearance && this.hotTrackAppearanceHolder.RootAppearance == propChange.Source )
				this.NotifyPropChange( PropertyIds.HotTrackAppearance, propChange );
			else if ( this.HasNavigationPaneHeaderAppearance && this.navigationPaneHeaderAppearanceHolder.RootAppearance == propChange.Source )
				this.NotifyPropChange( PropertyIds.NavigationPaneHeaderAppearance, propChange );
			else if ( this.HasNavigationOverflowButtonAppearance && this.navigationOverflowButtonAppearanceHolder.RootAppearance == propChange.Source )
				this.NotifyPropChange( PropertyIds.NavigationOverflowButtonAppearance, propChange );
			else if ( this.HasNavigationOverflowButtonHotTrackAppearance && this.navigationOverflowButtonHotTrackAppearanceHolder.RootAppearance == propChange.Source )
				this.NotifyPropChange( PropertyIds.NavigationOverflowButtonHotTrackAppearance, propChange );
			else if ( this.HasNavigationOverflowButtonSelectedAppearance && this.navigationOverflowButtonSelectedAppearanceHolder.RootAppearance == propChange.Source )
				this.NotifyPropChange( PropertyIds.NavigationOverflowButtonSelectedAppearance, propChange );
			else if ( this.HasSelectedAppearance && this.selectedAppearanceHolder.RootAppearance == propChange.Source )
				this.NotifyPropChange( PropertyIds.SelectedAppearance, propChange );
			else if ( this.HasSelectedHeaderAppearance && this.selectedHeaderAppearanceHolder.RootAppearance == propChange.Source )
				this.NotifyPropChange( PropertyIds.SelectedHeaderAppearance, propChange );
			else if ( this.HasScrollButtonAppearance && this.scrollButtonAppearanceHolder.RootAppearance == propChange.Source )
				this.NotifyPropChange( PropertyIds.ScrollButtonAppearance, propChange );
			else if ( this.HasScrollButtonHotTrackAppearance && this.scrollButtonHotTrackAppearanceHolder.RootAppearance == propChange.Source )
				this.NotifyPropChange( PropertyIds.ScrollButtonHotTrackAppearance, propChange );
			else if ( this.HasItemAreaAppearance && this.itemAreaAppearanceHolder.RootAppearance == propChange.Source )
				this.NotifyPropChange( PropertyIds.ItemAreaAppearance, propChange );
		}
		#endregion //OnSubObjectPropChanged

		#region ToString

		/// <summary>
		/// Returns the string representation of the object.
		/// </summary>
		/// <returns>An empty string.</returns>
		public override string ToString()
		{
			// Always empty, whatever slots are set, so no summary text is built from the
			// appearances.
			return string.Empty;
		}


		#endregion

        #region Public Propeties
        /// <summary>
        /// Returns or sets an object that contains the formatting information for a group.
        /// </summary>
        /// <value>Appearance object: Formatting information for the group. See <see cref="AppearanceBase" /> class.</value>
        [ LocalizedDescription("LD_UltraExplorerBarGroupAppearances_P_Appearance")]
        [ LocalizedCategory("LC_Appearance")]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
        public AppearanceBase Appearance
        {
            // A read creates the holder if needed, so the field is no longer null afterward.
            // Whether HasAppearance then reports true depends only on the holder's own
            // HasAppearance.
            get 
            { 
                // The null test is the lazy-creation point; every later read reuses the same
                // holder object.
                if ( this.appearanceHolder == null )
                {
                    // A new holder starts with no collection; the ExplorerBar check below supplies
                    // one when it can.
                    this.appearanceHolder = new AppearanceHolder( );
					// Subscribing once, when the holder is created, routes edits made inside the
					// appearance to OnSubObjectPropChanged.
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }
				
                // The collection is reassigned on every read while an explorer bar can be reached.
                // A holder created before the settings had an owner is therefore attached on its
                // next access; with no explorer bar, the holder keeps whatever collection it
                // already had.
                if ( this.ExplorerBar != null )
                    this.appearanceHolder.Collection = this.ExplorerBar.Appearances;

                // Returns what the holder exposes; callers edit that object in place, and those
                // edits surface through the subscription above.
                return this.appearanceHolder.Appearance; 
            }
            // Assigning either a shared appearance or a standalone one goes through the same
            // holder; the holder decides how the value is stored.
            set
            {
                // Skips the work only when a holder already exists, already has an appearance and
                // value compares equal to it with !=. Example: setting the same appearance object
                // twice raises one notification, not two. Assigning to an empty or never-created
                // slot always goes through, even when value is null.
                if ( this.appearanceHolder == null || !this.appearanceHolder.HasAppearance || value != this.appearanceHolder.Appearance )
                {
                    // The setter repeats the getter's lazy creation, so a write on an untouched
                    // slot does not first need a read.
                    if ( this.appearanceHolder == null )
                    {
                        this.appearanceHolder = new AppearanceHolder();
						// A holder created by a setter is subscribed the same way as one created
						// by the getter.
						this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }
                    
                    // The collection is attached before the value is stored, so the holder already
                    // knows the shared collection when it receives value.
                    if ( this.ExplorerBar != null )
                        this.appearanceHolder.Collection = this.ExplorerBar.Appearances;

                    // The assignment happens even while isInitializing is set; only the
                    // notification is suppressed.
                    this.appearanceHolder.Appearance = value;
                    
                    // During InitializeFrom the value is stored but no change is announced; at all
                    // other times PropertyIds.Appearance is raised.
                    if ( !this.isInitializing )
                        this.NotifyPropChange( PropertyIds.Appearance );
                }
            }
        }

        /// <summary>
        /// Indicates if this object has a <see cref="UltraExplorerBarGroupAppearances.Appearance"/> that is not the default value.
        /// </summary>
        [ Browsable( false ) ]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
        public bool HasAppearance
        {
            get
            {
                // False when the holder was never created, so this check never allocates a holder,
                // unlike reading Appearance.
                return this.appearanceHolder != null && this.appearanceHolder.HasAppearance;
            }
        }

		/// <summary>
		/// Indicates if this object has properties that need to be serialized.
		/// </summary>
		/// <returns></returns>
        protected bool ShouldSerializeAppearance( )
        {
			// Both checks are needed: Has guards the null holder and an empty one, and the
			// holder's own ShouldSerialize decides whether its content is worth writing.
			return this.HasAppearance && this.appearanceHolder.ShouldSerialize();
        }

        /// <summary>
        /// Reinitializes the <see cref="UltraExplorerBarGroupAppearances.Appearance"/> to its default value.
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public void ResetAppearance()
        {
            // Does nothing and raises nothing for an empty slot. Otherwise it resets the holder in
            // place and announces the change; isInitializing is not consulted here.
            if ( this.HasAppearance )
            {
                // The holder object itself is kept, with its subscription and collection, so later
                // reads and writes reuse it.
                this.appearanceHolder.Reset();
                this.NotifyPropChange( PropertyIds.Appearance );
            }
        }

        /// <summary>
        /// Returns or sets an object that contains the formatting information for an active group.
        /// </summary>
        /// <value>Appearance object: Formatting information for the active group. See <see cref="AppearanceBase" /> class.</value>
        [ LocalizedDescription("LD_UltraExplorerBarGroupAppearances_P_ActiveAppearance")]
        [ LocalizedCategory("LC_Appearance") ]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
        public AppearanceBase ActiveAppearance
        {
            // Lazily creates the active-group holder on first read, exactly like the base
            // Appearance getter.
            get 
            { 
                if ( this.activeAppearanceHolder == null )
                {
                    this.activeAppearanceHolder = new AppearanceHolder();
					// Subscription made once per new holder; Initialize also subscribes any holder
					// that exists when it runs.
					this.activeAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }
				
                // Reattaches the shared collection on each read while an explorer bar is
                // reachable.
                if ( this.ExplorerBar != null )
                    this.activeAppearanceHolder.Collection = this.ExplorerBar.Appearances;

                // The returned object is live: edits to it are forwarded as ActiveAppearance
                // changes through OnSubObjectPropChanged.
                return this.activeAppearanceHolder.Appearance; 
            }
            set
            {
                // Assigning an appearance that equals the current one on a populated slot is a
                // no-op; any other assignment stores value and, outside InitializeFrom, notifies.
                if ( this.activeAppearanceHolder == null || !this.activeAppearanceHolder.HasAppearance || value != this.activeAppearanceHolder.Appearance )
                {
                    if ( this.activeAppearanceHolder == null )
                    {
                        this.activeAppearanceHolder = new AppearanceHolder();
						this.activeAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }
                    
                    // With no explorer bar reachable, for example on a copy made by Clone, the
                    // holder keeps whatever collection it already had.
                    if ( this.ExplorerBar != null )
                        this.activeAppearanceHolder.Collection = this.ExplorerBar.Appearances;

                    // Stored regardless of isInitializing; only the notification below depends on
                    // it.
                    this.activeAppearanceHolder.Appearance = value;
                    
                    // Outside a copy this raises PropertyIds.ActiveAppearance, the same id
                    // OnSubObjectPropChanged uses for edits inside the appearance.
                    if ( !this.isInitializing )
                        this.NotifyPropChange( PropertyIds.ActiveAppearance );
                }
            }
        }

        /// <summary>
        /// Indicates if this object has a <see cref="UltraExplorerBarGroupAppearances.ActiveAppearance"/> that is not the default value.
        /// </summary>
        [ Browsable( false ) ]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
        public bool HasActiveAppearance
        {
            get
            {
                // Reports false both for a missing holder and for a holder without an appearance,
                // so it is safe to call before any access.
                return this.activeAppearanceHolder != null && this.activeAppearanceHolder.HasAppearance;
            }
        }

		/// <summary>
		/// Indicates if this object has properties that need to be serialized.
		/// </summary>
		/// <returns></returns>
        protected bool ShouldSerializeActiveAppearance( )
        {
			// Short-circuits on Has, so an untouched slot is never asked about serialization.
			return this.HasActiveAppearance && this.activeAppearanceHolder.ShouldSerialize();
        }

        /// <summary>
        /// Reinitializes the <see cref="UltraExplorerBarGroupAppearances.ActiveAppearance"/> to its default value.
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced) ]
        public void ResetActiveAppearance()
        {
            // Resetting an empty active slot is silent; only a populated slot resets and raises
            // PropertyIds.ActiveAppearance.
            if ( this.HasActiveAppearance )
            {
                // The holder survives the reset, so its change subscription stays in place.
                this.activeAppearanceHolder.Reset();
                this.NotifyPropChange( PropertyIds.ActiveAppearance );
            }
        }

        /// <summary>
        /// Returns or sets an object that contains the formatting information for a group header when the group is active.
        /// </summary>
        /// <value>Appearance object: Formatting information for the header of an active group. See <see cref="AppearanceBase" /> class.</value>
        [ LocalizedDescription("LD_UltraExplorerBarGroupAppearances_P_ActiveHeaderAppearance")]
        [ LocalizedCategory("LC_Appearance") ]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
        public AppearanceBase ActiveHeaderAppearance
        {
            // Header-of-active-group slot; the getter follows the same create, subscribe and
            // attach steps as the other slots.
            get 
            { 
                if ( this.activeHeaderAppearanceHolder == null )
                {
                    this.activeHeaderAppearanceHolder = new AppearanceHolder();
					// Edits inside this appearance map to PropertyIds.ActiveHeaderAppearance in
					// OnSubObjectPropChanged.
					this.activeHeaderAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }
				
                // Reattaching on every read keeps the holder pointed at the current explorer bar's
                // collection.
                if ( this.ExplorerBar != null )
                    this.activeHeaderAppearanceHolder.Collection = this.ExplorerBar.Appearances;

                return this.activeHeaderAppearanceHolder.Appearance; 
            }
            set
            {
                // Same equality short-circuit as the other setters: a repeat assignment on a
                // populated slot raises nothing.
                if ( this.activeHeaderAppearanceHolder == null || !this.activeHeaderAppearanceHolder.HasAppearance || value != this.activeHeaderAppearanceHolder.Appearance )
                {
                    if ( this.activeHeaderAppearanceHolder == null )
                    {
                        this.activeHeaderAppearanceHolder = new AppearanceHolder();
						this.activeHeaderAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }
                    
                    if ( this.ExplorerBar != null )
                        this.activeHeaderAppearanceHolder.Collection = this.ExplorerBar.Appearances;

                    // Stores value through the holder after the collection has been attached.
                    this.activeHeaderAppearanceHolder.Appearance = value;
                    
                    // Notification is skipped only during InitializeFrom.
                    if ( !this.isInitializing )
                        this.NotifyPropChange( PropertyIds.ActiveHeaderAppearance );
                }
            }
        }

        /// <summary>
        /// Indicates if this object has a <see cref="ActiveHeaderAppearance"/> that is not the default value.
        /// </summary>
        [ Browsable( false ) ]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
        public bool HasActiveHeaderAppearance
        {
            get
            {
                // No allocation happens here, so property grids and serialization checks can call
                // it freely.
                return this.activeHeaderAppearanceHolder != null && this.activeHeaderAppearanceHolder.HasAppearance;
            }
        }

        /// <summary>
        /// Indicates if this object has properties that need to be serialized.
        /// </summary>
        /// <returns></returns>
        protected bool ShouldSerializeActiveHeaderAppearance( )
        {
            // Used both by GetObjectData and by the aggregate ShouldSerialize method.
            return this.HasActiveHeaderAppearance && this.activeHeaderAppearanceHolder.ShouldSerialize();
        }

        /// <summary>
        /// Reinitializes the <see cref="ActiveHeaderAppearance"/> to its default value.
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced) ]
        public void ResetActiveHeaderAppearance()
        {
            // No notification for a slot that was never set.
            if ( this.HasActiveHeaderAppearance )
            {
                // Resets the holder's content and keeps the holder object itself.
                this.activeHeaderAppearanceHolder.Reset();
                this.NotifyPropChange( PropertyIds.ActiveHeaderAppearance );
            }
        }

        /// <summary>
        /// Returns or sets an object that contains the formatting information for an UltraExplorerBarGroup when the group is being edited.
        /// </summary>
        /// <value>Appearance object: Formatting information for an UltraExplorerBarGroup that is being edited. See <see cref="AppearanceBase" /> class.</value>
        [ LocalizedDescription("LD_UltraExplorerBarGroupAppearances_P_EditAppearance")]
        [ LocalizedCategory("LC_Appearance") ]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
        public AppearanceBase EditAppearance
        {
            // Edit-state slot; a read creates the holder if it is missing and returns its
            // appearance.
            get 
            { 
                if ( this.editAppearanceHolder == null )
                {
                    this.editAppearanceHolder = new AppearanceHolder();
					// Routes edits inside this appearance to PropertyIds.EditAppearance.
					this.editAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }
				
                // Attaches the shared collection whenever an explorer bar is reachable.
                if ( this.ExplorerBar != null )
                    this.editAppearanceHolder.Collection = this.ExplorerBar.Appearances;

                return this.editAppearanceHolder.Appearance; 
            }
            set
            {
                // Repeat assignments of an equal appearance to a populated slot are ignored.
                if ( this.editAppearanceHolder == null || !this.editAppearanceHolder.HasAppearance || value != this.editAppearanceHolder.Appearance )
                {
                    if ( this.editAppearanceHolder == null )
                    {
                        this.editAppearanceHolder = new AppearanceHolder();
						this.editAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }
                    
                    // The collection is set before the value, in the same order as in the other
                    // setters.
                    if ( this.ExplorerBar != null )
                        this.editAppearanceHolder.Collection = this.ExplorerBar.Appearances;

                    // Stored even during InitializeFrom.
                    this.editAppearanceHolder.Appearance = value;
                    
                    // Raises PropertyIds.EditAppearance outside InitializeFrom.
                    if ( !this.isInitializing )
                        this.NotifyPropChange( PropertyIds.EditAppearance );
                }
            }
        }

        /// <summary>
        /// Indicates if this object has a <see cref="UltraExplorerBarGroupAppearances.EditAppearance"/> that is not the default value.
        /// </summary>
        [ Browsable( false ) ]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
        public bool HasEditAppearance
        {
            get
            {
                // False for a never-created holder or an empty one.
                return this.editAppearanceHolder != null && this.editAppearanceHolder.HasAppearance;
            }
        }

		/// <summary>
		/// Indicates if this object has properties that need to be serialized.
		/// </summary>
		/// <returns></returns>
        protected bool ShouldSerializeEditAppearance( )
        {
            // Checks Has first so a null holder is never touched.
            return this.HasEditAppearance && this.editAppearanceHolder.ShouldSerialize();
        }

        /// <summary>
        /// Reinitializes the <see cref="UltraExplorerBarGroupAppearances.EditAppearance"/> to its default value.
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced) ]
        public void ResetEditAppearance()
        {
            // Silent for an empty slot.
            if ( this.HasEditAppearance )
            {
                // The holder keeps its subscription after the reset.
                this.editAppearanceHolder.Reset();
                this.NotifyPropChange( PropertyIds.EditAppearance );
            }
        }

        /// <summary>
        /// Returns or sets an object that contains the formatting information for the area where each group's header is displayed.
        /// </summary>
        /// <value>Appearance object: Formatting information for the header of an UltraExplorerBarGroup. See <see cref="AppearanceBase" /> class.</value>
        [ LocalizedDescription("LD_UltraExplorerBarGroupAppearances_P_HeaderAppearance")]
        [ LocalizedCategory("LC_Appearance") ]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
        public AppearanceBase HeaderAppearance
        {
            // Group header slot; the first read creates the holder.
            get 
            { 
                if ( this.headerAppearanceHolder == null )
                {
                    this.headerAppearanceHolder = new AppearanceHolder();
					// Edits inside this appearance come back as PropertyIds.HeaderAppearance.
					this.headerAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }
				
                // Reattaches the collection on each read while a bar is reachable.
                if ( this.ExplorerBar != null )
                    this.headerAppearanceHolder.Collection = this.ExplorerBar.Appearances;

                return this.headerAppearanceHolder.Appearance; 
            }
            set
            {
                // Example: on an empty slot, assigning null still passes this test, because the
                // holder reports no appearance, so a notification follows.
                if ( this.headerAppearanceHolder == null || !this.headerAppearanceHolder.HasAppearance || value != this.headerAppearanceHolder.Appearance )
                {
                    if ( this.headerAppearanceHolder == null )
                    {
                        this.headerAppearanceHolder = new AppearanceHolder();
						this.headerAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }
                    
                    // Collection first, then value, as in every setter here.
                    if ( this.ExplorerBar != null )
                        this.headerAppearanceHolder.Collection = this.ExplorerBar.Appearances;

                    // Stored even while copying.
                    this.headerAppearanceHolder.Appearance = value;
                    
                    // Notification suppressed only while InitializeFrom runs.
                    if ( !this.isInitializing )
                        this.NotifyPropChange( PropertyIds.HeaderAppearance );
                }
            }
        }

        /// <summary>
        /// Indicates if this object has a <see cref="UltraExplorerBarGroupAppearances.HeaderAppearance"/> that is not the default value.
        /// </summary>
        [ Browsable( false ) ]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
        public bool HasHeaderAppearance
        {
            get
            {
                // Never creates the holder.
                return this.headerAppearanceHolder != null && this.headerAppearanceHolder.HasAppearance;
            }
        }

		/// <summary>
		/// Indicates if this object has properties that need to be serialized.
		/// </summary>
		/// <returns></returns>
        protected bool ShouldSerializeHeaderAppearance( )
        {
            // Guards the null holder before asking it about serialization.
            return this.HasHeaderAppearance && this.headerAppearanceHolder.ShouldSerialize();
        }

        /// <summary>
        /// Reinitializes the <see cref="UltraExplorerBarGroupAppearances.HeaderAppearance"/> to its default value.
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced) ]
        public void ResetHeaderAppearance()
        {
            // Resets and notifies only when the slot holds an appearance.
            if ( this.HasHeaderAppearance )
            {
                // The holder object is reused afterwards.
                this.headerAppearanceHolder.Reset();
                this.NotifyPropChange( PropertyIds.HeaderAppearance );
            }
        }

        /// <summary>
        /// Returns or sets an object that contains the formatting information for an UltraExplorerBarGroup's header when 
        /// the header is in the hottrack state.
        /// </summary>
        /// <value>Appearance object: Formatting information for the hot-tracked header. See <see cref="AppearanceBase" /> class.</value>
        [ LocalizedDescription("LD_UltraExplorerBarGroupAppearances_P_HeaderHotTrackAppearance")]
        [ LocalizedCategory("LC_Appearance") ]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
        public AppearanceBase HeaderHotTrackAppearance
        {
            // Hot-tracked header slot, created on first read.
            get 
            { 
                if ( this.headerHotTrackAppearanceHolder == null )
                {
                    this.headerHotTrackAppearanceHolder = new AppearanceHolder();
					// Edits inside this appearance surface as
					// PropertyIds.HeaderHotTrackAppearance.
					this.headerHotTrackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }
				
                // Reattaches the collection on each read while a bar is reachable.
                if ( this.ExplorerBar != null )
                    this.headerHotTrackAppearanceHolder.Collection = this.ExplorerBar.Appearances;

                return this.headerHotTrackAppearanceHolder.Appearance; 
            }
            set
            {
                // Equal reassignment on a populated slot is ignored.
                if ( this.headerHotTrackAppearanceHolder == null || !this.headerHotTrackAppearanceHolder.HasAppearance || value != this.headerHotTrackAppearanceHolder.Appearance )
                {
                    if ( this.headerHotTrackAppearanceHolder == null )
                    {
                        this.headerHotTrackAppearanceHolder = new AppearanceHolder();
						this.headerHotTrackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }
                    
                    // Collection first, then value.
                    if ( this.ExplorerBar != null )
                        this.headerHotTrackAppearanceHolder.Collection = this.ExplorerBar.Appearances;

                    // Stored even while copying.
                    this.headerHotTrackAppearanceHolder.Appearance = value;
                    
                    // Raises PropertyIds.HeaderHotTrackAppearance outside InitializeFrom.
                    if ( !this.isInitializing )
                        this.NotifyPropChange( PropertyIds.HeaderHotTrackAppearance );
                }
            }
        }

        /// <summary>
        /// Indicates if this object has a <see cref="UltraExplorerBarGroupAppearances.HeaderHotTrackAppearance"/> that is not the default value.
        /// </summary>
        [ Browsable( false ) ]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
        public bool HasHeaderHotTrackAppearance
        {
            get
            {
                // Reports false without creating a holder.
                return this.headerHotTrackAppearanceHolder != null && this.headerHotTrackAppearanceHolder.HasAppearance;
            }
        }

		/// <summary>
		/// Indicates if this object has properties that need to be serialized.
		/// </summary>
		/// <returns></returns>
        protected bool ShouldSerializeHeaderHotTrackAppearance( )
        {
            // Guards the null holder before asking it about serialization.
            return this.HasHeaderHotTrackAppearance && this.headerHotTrackAppearanceHolder.ShouldSerialize();
        }

        /// <summary>
        /// Reinitializes the <see cref="UltraExplorerBarGroupAppearances.HeaderHotTrackAppearance"/> to its default value. 
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced) ]
        public void ResetHeaderHotTrackAppearance()
        {
            // Silent for an empty slot.
            if ( this.HasHeaderHotTrackAppearance )
            {
                // Resets content and keeps the holder.
                this.headerHotTrackAppearanceHolder.Reset();
                this.NotifyPropChange( PropertyIds.HeaderHotTrackAppearance );
            }
        }

        /// <summary>
        /// Returns or sets an object that contains the formatting information for an UltraExplorerBarGroup's item area
        /// area when the UltraExplorerBarGroup is hottracked.
        /// </summary>
        /// <value>Appearance object: Formatting information for the hot-tracked group. See <see cref="AppearanceBase" /> class.</value>
        [ LocalizedDescription("LD_UltraExplorerBarGroupAppearances_P_HotTrackAppearance")]
        [ LocalizedCategory("LC_Appearance") ]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
        public AppearanceBase HotTrackAppearance
        {
            // Hot-tracked item area slot, created on first read.
            get 
            { 
                if ( this.hotTrackAppearanceHolder == null )
                {
                    this.hotTrackAppearanceHolder = new AppearanceHolder();
					// Edits inside this appearance surface as PropertyIds.HotTrackAppearance.
					this.hotTrackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }
				
                // Reattaches the collection on each read while a bar is reachable.
                if ( this.ExplorerBar != null )
                    this.hotTrackAppearanceHolder.Collection = this.ExplorerBar.Appearances;

                return this.hotTrackAppearanceHolder.Appearance; 
            }
            set
            {
                // Equal reassignment on a populated slot is ignored.
                if ( this.hotTrackAppearanceHolder == null || !this.hotTrackAppearanceHolder.HasAppearance || value != this.hotTrackAppearanceHolder.Appearance )
                {
                    if ( this.hotTrackAppearanceHolder == null )
                    {
                        this.hotTrackAppearanceHolder = new AppearanceHolder();
						this.hotTrackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }
                    
                    // Collection first, then value.
                    if ( this.ExplorerBar != null )
                        this.hotTrackAppearanceHolder.Collection = this.ExplorerBar.Appearances;

                    // Stored even while copying.
                    this.hotTrackAppearanceHolder.Appearance = value;
                    
                    // Raises PropertyIds.HotTrackAppearance outside InitializeFrom.
                    if ( !this.isInitializing )
                        this.NotifyPropChange( PropertyIds.HotTrackAppearance );
                }
            }
        }

        /// <summary>
        /// Indicates if this object has a <see cref="UltraExplorerBarGroupAppearances.HotTrackAppearance"/> that is not the default value.
        /// </summary>
        [ Browsable( false ) ]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
        public bool HasHotTrackAppearance
        {
            get
            {
                // Reports false without creating a holder.
                return this.hotTrackAppearanceHolder != null && this.hotTrackAppearanceHolder.HasAppearance;
            }
        }

		/// <summary>
		/// Indicates if this object has properties that need to be serialized.
		/// </summary>
		/// <returns></returns>
        protected bool ShouldSerializeHotTrackAppearance( )
        {
            // Guards the null holder before asking it about serialization.
            return this.HasHotTrackAppearance && this.hotTrackAppearanceHolder.ShouldSerialize();
        }

        /// <summary>
        /// Reinitializes the <see cref="UltraExplorerBarGroupAppearances.HotTrackAppearance"/> to its default value. 
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced) ]
        public void ResetHotTrackAppearance()
        {
            // Silent for an empty slot.
            if ( this.HasHotTrackAppearance )
            {
                // Resets content and keeps the holder.
                this.hotTrackAppearanceHolder.Reset();
                this.NotifyPropChange( PropertyIds.HotTrackAppearance );
            }
        }

        /// <summary>
        /// Returns or sets an object that contains the formatting information for an UltraExplorerBarGroup's 
        /// overflow button for the navigation pane.
        /// </summary>
        /// <value>Appearance object: Formatting information for the navigation pane overflow button. See <see cref="AppearanceBase" /> class.</value>
        [ LocalizedDescription("LD_UltraExplorerBarGroupAppearances_P_NavigationOverflowButtonAppearance")]
        [ LocalizedCategory("LC_Appearance") ]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
        public AppearanceBase NavigationOverflowButtonAppearance
        {
            // Navigation pane overflow button slot, created on first read.
            get 
            { 
                if ( this.navigationOverflowButtonAppearanceHolder == null )
                {
                    this.navigationOverflowButtonAppearanceHolder = new AppearanceHolder();
					// Edits inside this appearance surface as
					// PropertyIds.NavigationOverflowButtonAppearance.
					this.navigationOverflowButtonAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }
				
                // Reattaches the collection on each read while a bar is reachable.
                if ( this.ExplorerBar != null )
                    this.navigationOverflowButtonAppearanceHolder.Collection = this.ExplorerBar.Appearances;

                return this.navigationOverflowButtonAppearanceHolder.Appearance; 
            }
            set
            {
                // Equal reassignment on a populated slot is ignored.
                if ( this.navigationOverflowButtonAppearanceHolder == null || !this.navigationOverflowButtonAppearanceHolder.HasAppearance || value != this.navigationOverflowButtonAppearanceHolder.Appearance )
                {
                    if ( this.navigationOverflowButtonAppearanceHolder == null )
                    {
                        this.navigationOverflowButtonAppearanceHolder = new AppearanceHolder();
						this.navigationOverflowButtonAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }
                    
                    // Collection first, then value.
                    if ( this.ExplorerBar != null )
                        this.navigationOverflowButtonAppearanceHolder.Collection = this.ExplorerBar.Appearances;

                    // Stored even while copying.
                    this.navigationOverflowButtonAppearanceHolder.Appearance = value;
                    
                    // Raises PropertyIds.NavigationOverflowButtonAppearance outside
                    // InitializeFrom.
                    if ( !this.isInitializing )
                        this.NotifyPropChange( PropertyIds.NavigationOverflowButtonAppearance );
                }
            }
        }

        /// <summary>
        /// Indicates if this object has a <see cref="UltraExplorerBarGroupAppearances.NavigationOverflowButtonAppearance"/> that is not the default value.
        /// </summary>
        [ Browsable( false ) ]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
        public bool HasNavigationOverflowButtonAppearance
        {
            get
            {
                // Reports false without creating a holder.
                return this.navigationOverflowButtonAppearanceHolder != null && this.navigationOverflowButtonAppearanceHolder.HasAppearance;
            }
        }

		/// <summary>
		/// Indicates if this object has properties that need to be serialized.
		/// </summary>
		/// <returns></returns>
        protected bool ShouldSerializeNavigationOverflowButtonAppearance( )
        {
            // Guards the null holder before asking it about serialization.
            return this.HasNavigationOverflowButtonAppearance && this.navigationOverflowButtonAppearanceHolder.ShouldSerialize();
        }

        /// <summary>
        /// Reinitializes the <see cref="UltraExplorerBarGroupAppearances.NavigationOverflowButtonAppearance"/> to its default value. 
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced) ]
        public void ResetNavigationOverflowButtonAppearance()
        {
            // Silent for an empty slot.
            if ( this.HasNavigationOverflowButtonAppearance )
            {
                // Resets content and keeps the holder.
                this.navigationOverflowButtonAppearanceHolder.Reset();
                this.NotifyPropChange( PropertyIds.NavigationOverflowButtonAppearance );
            }
        }

        /// <summary>
        /// Returns or sets an object that contains the formatting information for an UltraExplorerBarGroup's 
        /// overflow button for the navigation pane when the button is in the hottrack state.
        /// </summary>
        /// <value>Appearance object: Formatting information for the hot-tracked navigation pane overflow button. See <see cref="AppearanceBase" /> class.</value>
        [ LocalizedDescription("LD_UltraExplorerBarGroupAppearances_P_NavigationOverflowButtonHotTrackAppearance")]
        [ LocalizedCategory("LC_Appearance") ]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
        public AppearanceBase NavigationOverflowButtonHotTrackAppearance
        {
            // Hot-tracked overflow button slot, created on first read.
            get 
            { 
                if ( this.navigationOverflowButtonHotTrackAppearanceHolder == null )
                {
                    this.navigationOverflowButtonHotTrackAppearanceHolder = new AppearanceHolder();
					// Edits inside this appearance surface as
					// PropertyIds.NavigationOverflowButtonHotTrackAppearance.
					this.navigationOverflowButtonHotTrackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }
				
                // Reattaches the collection on each read while a bar is reachable.
                if ( this.ExplorerBar != null )
                    this.navigationOverflowButtonHotTrackAppearanceHolder.Collection = this.ExplorerBar.Appearances;

                return this.navigationOverflowButtonHotTrackAppearanceHolder.Appearance; 
            }
            set
            {
                // Equal reassignment on a populated slot is ignored.
                if ( this.navigationOverflowButtonHotTrackAppearanceHolder == null || !this.navigationOverflowButtonHotTrackAppearanceHolder.HasAppearance || value != this.navigationOverflowButtonHotTrackAppearanceHolder.Appearance )
                {
                    if ( this.navigationOverflowButtonHotTrackAppearanceHolder == null )
                    {
                        this.navigationOverflowButtonHotTrackAppearanceHolder = new AppearanceHolder();
						this.navigationOverflowButtonHotTrackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }
                    
                    // Collection first, then value.
                    if ( this.ExplorerBar != null )
                        this.navigationOverflowButtonHotTrackAppearanceHolder.Collection = this.ExplorerBar.Appearances;

                    // Stored even while copying.
                    this.navigationOverflowButtonHotTrackAppearanceHolder.Appearance = value;
                    
                    // Raises PropertyIds.NavigationOverflowButtonHotTrackAppearance outside
                    // InitializeFrom.
                    if ( !this.isInitializing )
                        this.NotifyPropChange( PropertyIds.NavigationOverflowButtonHotTrackAppearance );
                }
            }
        }

        /// <summary>
        /// Indicates if this object has a <see cref="UltraExplorerBarGroupAppearances.NavigationOverflowButtonHotTrackAppearance"/> that is not the default value.
        /// </summary>
        [ Browsable( false ) ]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
        public bool HasNavigationOverflowButtonHotTrackAppearance
        {
            get
            {
                // Reports false without creating a holder.
                return this.navigationOverflowButtonHotTrackAppearanceHolder != null && this.navigationOverflowButtonHotTrackAppearanceHolder.HasAppearance;
            }
        }

		/// <summary>
		/// Indicates if this object has properties that need to be serialized.
		/// </summary>
		/// <returns></returns>
        protected bool ShouldSerializeNavigationOverflowButtonHotTrackAppearance( )
        {
            // Guards the null holder before asking it about serialization.
            return this.HasNavigationOverflowButtonHotTrackAppearance && this.navigationOverflowButtonHotTrackAppearanceHolder.ShouldSerialize();
        }

        /// <summary>
        /// Reinitializes the <see cref="UltraExplorerBarGroupAppearances.NavigationOverflowButtonHotTrackAppearance"/> to its default value. 
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced) ]
        public void ResetNavigationOverflowButtonHotTrackAppearance()
        {
            // Silent for an empty slot.
            if ( this.HasNavigationOverflowButtonHotTrackAppearance )
            {
                // Resets content and keeps the holder.
                this.navigationOverflowButtonHotTrackAppearanceHolder.Reset();
                this.NotifyPropChange( PropertyIds.NavigationOverflowButtonHotTrackAppearance );
            }
        }

        /// <summary>
        /// Returns or sets an object that contains the formatting information for an UltraExplorerBarGroup's 
        /// overflow button for the navigation pane when the button is selected.
        /// </summary>
        /// <value>Appearance object: Formatting information for the selected navigation pane overflow button. See <see cref="AppearanceBase" /> class.</value>
        [ LocalizedDescription("LD_UltraExplorerBarGroupAppearances_P_NavigationOverflowButtonSelectedAppearance")]
        [ LocalizedCategory("LC_Appearance") ]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
        public AppearanceBase NavigationOverflowButtonSelectedAppearance
        {
            // Selected overflow button slot, created on first read.
            get 
            { 
                if ( this.navigationOverflowButtonSelectedAppearanceHolder == null )
                {
                    this.navigationOverflowButtonSelectedAppearanceHolder = new AppearanceHolder();
					// Edits inside this appearance surface as
					// PropertyIds.NavigationOverflowButtonSelectedAppearance.
					this.navigationOverflowButtonSelectedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }
				
                // Reattaches the collection on each read while a bar is reachable.
                if ( this.ExplorerBar != null )
                    this.navigationOverflowButtonSelectedAppearanceHolder.Collection = this.ExplorerBar.Appearances;

                return this.navigationOverflowButtonSelectedAppearanceHolder.Appearance; 
            }
            set
            {
                // Equal reassignment on a populated slot is ignored.
                if ( this.navigationOverflowButtonSelectedAppearanceHolder == null || !this.navigationOverflowButtonSelectedAppearanceHolder.HasAppearance || value != this.navigationOverflowButtonSelectedAppearanceHolder.Appearance )
                {
                    if ( this.navigationOverflowButtonSelectedAppearanceHolder == null )
                    {
                        this.navigationOverflowButtonSelectedAppearanceHolder = new AppearanceHolder();
						this.navigationOverflowButtonSelectedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }
                    
                    // Collection first, then value.
                    if ( this.ExplorerBar != null )
                        this.navigationOverflowButtonSelectedAppearanceHolder.Collection = this.ExplorerBar.Appearances;

                    // Stored even while copying.
                    this.navigationOverflowButtonSelectedAppearanceHolder.Appearance = value;
                    
                    // Raises PropertyIds.NavigationOverflowButtonSelectedAppearance outside
                    // InitializeFrom.
                    if ( !this.isInitializing )
                        this.NotifyPropChange( PropertyIds.NavigationOverflowButtonSelectedAppearance );
                }
            }
        }

        /// <summary>
        /// Indicates if this object has a <see cref="UltraExplorerBarGroupAppearances.NavigationOverflowButtonSelectedAppearance"/> that is not the default value.
        /// </summary>
        [ Browsable( false ) ]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
        public bool HasNavigationOverflowButtonSelectedAppearance
        {
            get
            {
                // Reports false without creating a holder.
                return this.navigationOverflowButtonSelectedAppearanceHolder != null && this.navigationOverflowButtonSelectedAppearanceHolder.HasAppearance;
            }
        }

		/// <summary>
		/// Indicates if this object has properties that need to be serialized.
		/// </summary>
		/// <returns></returns>
        protected bool ShouldSerializeNavigationOverflowButtonSelectedAppearance( )
        {
            // Guards the null holder before asking it about serialization.
            return this.HasNavigationOverflowButtonSelectedAppearance && this.navigationOverflowButtonSelectedAppearanceHolder.ShouldSerialize();
        }

        /// <summary>
        /// Reinitializes the <see cref="UltraExplorerBarGroupAppearances.NavigationOverflowButtonSelectedAppearance"/> to its default value. 
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced) ]
        public void ResetNavigationOverflowButtonSelectedAppearance()
        {
            // Silent for an empty slot.
            if ( this.HasNavigationOverflowButtonSelectedAppearance )
            {
                // Resets content and keeps the holder.
                this.navigationOverflowButtonSelectedAppearanceHolder.Reset();
                this.NotifyPropChange( PropertyIds.NavigationOverflowButtonSelectedAppearance );
            }
        }

        /// <summary>
        /// Returns or sets an object that contains the formatting information for an UltraExplorerBarGroup's 
        /// header in the navigation pane.
        /// </summary>
        /// <value>Appearance object: Formatting information for the group's header in the navigation pane. See <see cref="AppearanceBase" /> class.</value>
        [ LocalizedDescription("LD_UltraExplorerBarGroupAppearances_P_NavigationPaneHeaderAppearance")]
        [ LocalizedCategory("LC_Appearance") ]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
        public AppearanceBase NavigationPaneHeaderAppearance
        {
            // Navigation pane header slot, created on first read.
            get 
            { 
                if ( this.navigationPaneHeaderAppearanceHolder == null )
                {
                    this.navigationPaneHeaderAppearanceHolder = new AppearanceHolder();
					// Edits inside this appearance surface as
					// PropertyIds.NavigationPaneHeaderAppearance.
					this.navigationPaneHeaderAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }
				
                // Reattaches the collection on each read while a bar is reachable.
                if ( this.ExplorerBar != null )
                    this.navigationPaneHeaderAppearanceHolder.Collection = this.ExplorerBar.Appearances;

                return this.navigationPaneHeaderAppearanceHolder.Appearance; 
            }
            set
            {
                // Equal reassignment on a populated slot is ignored.
                if ( this.navigationPaneHeaderAppearanceHolder == null || !this.navigationPaneHeaderAppearanceHolder.HasAppearance || value != this.navigationPaneHeaderAppearanceHolder.Appearance )
                {
                    if ( this.navigationPaneHeaderAppearanceHolder == null )
                    {
                        this.navigationPaneHeaderAppearanceHolder = new AppearanceHolder();
						this.navigationPaneHeaderAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }
                    
                    // Collection first, then value.
                    if ( this.ExplorerBar != null )
                        this.navigationPaneHeaderAppearanceHolder.Collection = this.ExplorerBar.Appearances;

                    // Stored even while copying.
                    this.navigationPaneHeaderAppearanceHolder.Appearance = value;
                    
                    // Raises PropertyIds.NavigationPaneHeaderAppearance outside InitializeFrom.
                    if ( !this.isInitializing )
                        this.NotifyPropChange( PropertyIds.NavigationPaneHeaderAppearance );
                }
            }
        }

        /// <summary>
        /// Indicates if this object has a <see cref="UltraExplorerBarGroupAppearances.NavigationPaneHeaderAppearance"/> that is not the default value.
        /// </summary>
        [ Browsable( false ) ]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
        public bool HasNavigationPaneHeaderAppearance
        {
            get
            {
                // Reports false without creating a holder.
                return this.navigationPaneHeaderAppearanceHolder != null && this.navigationPaneHeaderAppearanceHolder.HasAppearance;
            }
        }

		/// <summary>
		/// Indicates if this object has properties that need to be serialized.
		/// </summary>
		/// <returns></returns>
        protected bool ShouldSerializeNavigationPaneHeaderAppearance( )
        {
            // Guards the null holder before asking it about serialization.
            return this.HasNavigationPaneHeaderAppearance && this.navigationPaneHeaderAppearanceHolder.ShouldSerialize();
        }

        /// <summary>
        /// Reinitializes the <see cref="UltraExplorerBarGroupAppearances.NavigationPaneHeaderAppearance"/> to its default value. 
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced) ]
        public void ResetNavigationPaneHeaderAppearance()
        {
            // Silent for an empty slot.
            if ( this.HasNavigationPaneHeaderAppearance )
            {
                // Resets content and keeps the holder.
                this.navigationPaneHeaderAppearanceHolder.Reset();
                this.NotifyPropChange( PropertyIds.NavigationPaneHeaderAppearance );
            }
        }

        /// <summary>
        /// Returns or sets an object that contains the formatting information for a selected group.
        /// </summary>
        /// <value>Appearance object: Formatting information for a selected group. See <see cref="AppearanceBase" /> class.</value>
        [ LocalizedDescription("LD_UltraExplorerBarGroupAppearances_P_SelectedAppearance")]
        [ LocalizedCategory("LC_Appearance") ]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
        public AppearanceBase SelectedAppearance
        {
            // Selected group slot, created on first read.
            get 
            { 
                if ( this.selectedAppearanceHolder == null )
                {
                    this.selectedAppearanceHolder = new AppearanceHolder();
					// Edits inside this appearance surface as PropertyIds.SelectedAppearance.
					this.selectedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }
				
                // Reattaches the collection on each read while a bar is reachable.
                if ( this.ExplorerBar != null )
                    this.selectedAppearanceHolder.Collection = this.ExplorerBar.Appearances;

                return this.selectedAppearanceHolder.Appearance; 
            }
            set
            {
                // Equal reassignment on a populated slot is ignored.
                if ( this.selectedAppearanceHolder == null || !this.selectedAppearanceHolder.HasAppearance || value != this.selectedAppearanceHolder.Appearance )
                {
                    if ( this.selectedAppearanceHolder == null )
                    {
                        this.selectedAppearanceHolder = new AppearanceHolder();
						this.selectedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }
                    
                    // Collection first, then value.
                    if ( this.ExplorerBar != null )
                        this.selectedAppearanceHolder.Collection = this.ExplorerBar.Appearances;

                    // Stored even while copying.
                    this.selectedAppearanceHolder.Appearance = value;
                    
                    // Raises PropertyIds.SelectedAppearance outside InitializeFrom.
                    if ( !this.isInitializing )
                        this.NotifyPropChange( PropertyIds.SelectedAppearance );
                }
            }
        }

        /// <summary>
        /// Indicates if this object has a <see cref="UltraExplorerBarGroupAppearances.SelectedAppearance"/> that is not the default value.
        /// </summary>
        [ Browsable( false ) ]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
        public bool HasSelectedAppearance
        {
            get
            {
                // Reports false without creating a holder.
                return this.selectedAppearanceHolder != null && this.selectedAppearanceHolder.HasAppearance;
            }
        }

		/// <summary>
		/// Indicates if this object has properties that need to be serialized.
		/// </summary>
		/// <returns></returns>
        protected bool ShouldSerializeSelectedAppearance( )
        {
            // Guards the null holder before asking it about serialization.
            return this.HasSelectedAppearance && this.selectedAppearanceHolder.ShouldSerialize();
        }

        /// <summary>
        /// Reinitializes the <see cref="UltraExplorerBarGroupAppearances.SelectedAppearance"/> to its default value.
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced) ]
        public void ResetSelectedAppearance()
        {
            // Silent for an empty slot.
            if ( this.HasSelectedAppearance )
            {
                // Resets content and keeps the holder.
                this.selectedAppearanceHolder.Reset();
                this.NotifyPropChange( PropertyIds.SelectedAppearance );
            }
        }

        /// <summary>
        /// Returns or sets an object that contains the formatting information for a selected UltraExplorerBarGroup's header.
        /// </summary>
        /// <value>Appearance object: Formatting information for a selected group's header. See <see cref="AppearanceBase" /> class.</value>
        [ LocalizedDescription("LD_UltraExplorerBarGroupAppearances_P_SelectedHeaderAppearance")]
        [ LocalizedCategory("LC_Appearance") ]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
        public AppearanceBase SelectedHeaderAppearance
        {
            // Selected header slot, created on first read.
            get 
            { 
                if ( this.selectedHeaderAppearanceHolder == null )
                {
                    this.selectedHeaderAppearanceHolder = new AppearanceHolder();
					// Edits inside this appearance surface as
					// PropertyIds.SelectedHeaderAppearance.
					this.selectedHeaderAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }
				
                // Reattaches the collection on each read while a bar is reachable.
                if ( this.ExplorerBar != null )
                    this.selectedHeaderAppearanceHolder.Collection = this.ExplorerBar.Appearances;

                return this.selectedHeaderAppearanceHolder.Appearance; 
            }
            set
            {
                // Equal reassignment on a populated slot is ignored.
                if ( this.selectedHeaderAppearanceHolder == null || !this.selectedHeaderAppearanceHolder.HasAppearance || value != this.selectedHeaderAppearanceHolder.Appearance )
                {
                    if ( this.selectedHeaderAppearanceHolder == null )
                    {
                        this.selectedHeaderAppearanceHolder = new AppearanceHolder();
						this.selectedHeaderAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }
                    
                    // Collection first, then value.
                    if ( this.ExplorerBar != null )
                        this.selectedHeaderAppearanceHolder.Collection = this.ExplorerBar.Appearances;

                    // Stored even while copying.
                    this.selectedHeaderAppearanceHolder.Appearance = value;
                    
                    // Raises PropertyIds.SelectedHeaderAppearance outside InitializeFrom.
                    if ( !this.isInitializing )
                        this.NotifyPropChange( PropertyIds.SelectedHeaderAppearance );
                }
            }
        }

        /// <summary>
        /// Indicates if this object has a <see cref="UltraExplorerBarGroupAppearances.SelectedHeaderAppearance"/> that is not the default value.
        /// </summary>
        [ Browsable( false ) ]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
        public bool HasSelectedHeaderAppearance
        {
            get
            {
                // Reports false without creating a holder.
                return this.selectedHeaderAppearanceHolder != null && this.selectedHeaderAppearanceHolder.HasAppearance;
            }
        }

		/// <summary>
		/// Indicates if this object has properties that need to be serialized.
		/// </summary>
		/// <returns></returns>
        protected bool ShouldSerializeSelectedHeaderAppearance( )
        {
            // Guards the null holder before asking it about serialization.
            return this.HasSelectedHeaderAppearance && this.selectedHeaderAppearanceHolder.ShouldSerialize();
        }

        /// <summary>
        /// Reinitializes the <see cref="UltraExplorerBarGroupAppearances.SelectedHeaderAppearance"/> to its default value. 
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced) ]
        public void ResetSelectedHeaderAppearance()
        {
            // Silent for an empty slot.
            if ( this.HasSelectedHeaderAppearance )
            {
                // Resets content and keeps the holder.
                this.selectedHeaderAppearanceHolder.Reset();
                this.NotifyPropChange( PropertyIds.SelectedHeaderAppearance );
            }
        }

        /// <summary>
        /// Returns or sets an object that contains the formatting information for an UltraExplorerBarGroup's 
        /// scroll buttons when the bar is not in NavigationPane mode.
        /// </summary>
        /// <value>Appearance object: Formatting information for the group's scroll buttons. See <see cref="AppearanceBase" /> class.</value>
        [ LocalizedDescription("LD_UltraExplorerBarGroupAppearances_P_ScrollButtonAppearance")]
        [ LocalizedCategory("LC_Appearance") ]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
        public AppearanceBase ScrollButtonAppearance
        {
            // Scroll button slot, created on first read.
            get 
            { 
                if ( this.scrollButtonAppearanceHolder == null )
                {
                    this.scrollButtonAppearanceHolder = new AppearanceHolder();
					// Edits inside this appearance surface as PropertyIds.ScrollButtonAppearance.
					this.scrollButtonAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }
				
                // Reattaches the collection on each read while a bar is reachable.
                if ( this.ExplorerBar != null )
                    this.scrollButtonAppearanceHolder.Collection = this.ExplorerBar.Appearances;

                return this.scrollButtonAppearanceHolder.Appearance; 
            }
            set
            {
                // Equal reassignment on a populated slot is ignored.
                if ( this.scrollButtonAppearanceHolder == null || !this.scrollButtonAppearanceHolder.HasAppearance || value != this.scrollButtonAppearanceHolder.Appearance )
                {
                    if ( this.scrollButtonAppearanceHolder == null )
                    {
                        this.scrollButtonAppearanceHolder = new AppearanceHolder();
						this.scrollButtonAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }
                    
                    // Collection first, then value.
                    if ( this.ExplorerBar != null )
                        this.scrollButtonAppearanceHolder.Collection = this.ExplorerBar.Appearances;

                    // Stored even while copying.
                    this.scrollButtonAppearanceHolder.Appearance = value;
                    
                    // Raises PropertyIds.ScrollButtonAppearance outside InitializeFrom.
                    if ( !this.isInitializing )
                        this.NotifyPropChange( PropertyIds.ScrollButtonAppearance );
                }
            }
        }

        /// <summary>
        /// Indicates if this object has a <see cref="UltraExplorerBarGroupAppearances.ScrollButtonAppearance"/> that is not the default value.
        /// </summary>
        [ Browsable( false ) ]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
        public bool HasScrollButtonAppearance
        {
            get
            {
                // Reports false without creating a holder.
                return this.scrollButtonAppearanceHolder != null && this.scrollButtonAppearanceHolder.HasAppearance;
            }
        }

		/// <summary>
		/// Indicates if this object has properties that need to be serialized.
		/// </summary>
		/// <returns></returns>
        protected bool ShouldSerializeScrollButtonAppearance( )
        {
            // Guards the null holder before asking it about serialization.
            return this.HasScrollButtonAppearance && this.scrollButtonAppearanceHolder.ShouldSerialize();
        }

        /// <summary>
        /// Reinitializes the <see cref="UltraExplorerBarGroupAppearances.ScrollButtonAppearance"/> to its default value. 
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced) ]
        public void ResetScrollButtonAppearance()
        {
            // Silent for an empty slot.
            if ( this.HasScrollButtonAppearance )
            {
                // Resets content and keeps the holder.
                this.scrollButtonAppearanceHolder.Reset();
                this.NotifyPropChange( PropertyIds.ScrollButtonAppearance );
            }
        }

        /// <summary>
        /// Returns or sets an object that contains the formatting information for an UltraExplorerBarGroup's 
        /// scroll buttons when the bar is not in NavigationPane mode and the button is hot-tracked.
        /// </summary>
        /// <value>Appearance object: Formatting information for the group's hot-tracked scroll buttons. See <see cref="AppearanceBase" /> class.</value>
        [ LocalizedDescription("LD_UltraExplorerBarGroupAppearances_P_ScrollButtonHotTrackAppearance")]
        [ LocalizedCategory("LC_Appearance") ]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
        public AppearanceBase ScrollButtonHotTrackAppearance
        {
            // Hot-tracked scroll button slot, created on first read.
            get 
            { 
                if ( this.scrollButtonHotTrackAppearanceHolder == null )
                {
                    this.scrollButtonHotTrackAppearanceHolder = new AppearanceHolder();
					// Edits inside this appearance surface as
					// PropertyIds.ScrollButtonHotTrackAppearance.
					this.scrollButtonHotTrackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }
				
                // Reattaches the collection on each read while a bar is reachable.
                if ( this.ExplorerBar != null )
                    this.scrollButtonHotTrackAppearanceHolder.Collection = this.ExplorerBar.Appearances;

                return this.scrollButtonHotTrackAppearanceHolder.Appearance; 
            }
            set
            {
                // Equal reassignment on a populated slot is ignored.
                if ( this.scrollButtonHotTrackAppearanceHolder == null || !this.scrollButtonHotTrackAppearanceHolder.HasAppearance || value != this.scrollButtonHotTrackAppearanceHolder.Appearance )
                {
                    if ( this.scrollButtonHotTrackAppearanceHolder == null )
                    {
                        this.scrollButtonHotTrackAppearanceHolder = new AppearanceHolder();
						this.scrollButtonHotTrackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }
                    
                    // Collection first, then value.
                    if ( this.ExplorerBar != null )
                        this.scrollButtonHotTrackAppearanceHolder.Collection = this.ExplorerBar.Appearances;

                    // Stored even while copying.
                    this.scrollButtonHotTrackAppearanceHolder.Appearance = value;
                    
                    // Raises PropertyIds.ScrollButtonHotTrackAppearance outside InitializeFrom.
                    if ( !this.isInitializing )
                        this.NotifyPropChange( PropertyIds.ScrollButtonHotTrackAppearance );
                }
            }
        }

        /// <summary>
        /// Indicates if this object has a <see cref="UltraExplorerBarGroupAppearances.ScrollButtonHotTrackAppearance"/> that is not the default value.
        /// </summary>
        [ Browsable( false ) ]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
        public bool HasScrollButtonHotTrackAppearance
        {
            get
            {
                // Reports false without creating a holder.
                return this.scrollButtonHotTrackAppearanceHolder != null && this.scrollButtonHotTrackAppearanceHolder.HasAppearance;
            }
        }

		/// <summary>
		/// Indicates if this object has properties that need to be serialized.
		/// </summary>
		/// <returns></returns>
        protected bool ShouldSerializeScrollButtonHotTrackAppearance( )
        {
            // Guards the null holder before asking it about serialization.
            return this.HasScrollButtonHotTrackAppearance && this.scrollButtonHotTrackAppearanceHolder.ShouldSerialize();
        }

        /// <summary>
        /// Reinitializes the <see cref="UltraExplorerBarGroupAppearances.ScrollButtonHotTrackAppearance"/> to its default value. 
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced) ]
        public void ResetScrollButtonHotTrackAppearance()
        {
            // Silent for an empty slot.
            if ( this.HasScrollButtonHotTrackAppearance )
            {
                // Resets content and keeps the holder.
                this.scrollButtonHotTrackAppearanceHolder.Reset();
                this.NotifyPropChange( PropertyIds.ScrollButtonHotTrackAppearance );
            }
        }

        /// <summary>
        /// Returns or sets an object that contains the formatting information for an UltraExplorerBarGroup's 
        /// item area.
        /// </summary>
        /// <value>Appearance object: Formatting information for the group's item area. See <see cref="AppearanceBase" /> class.</value>
        [ LocalizedDescription("LD_UltraExplorerBarGroupAppearances_P_ItemAreaAppearance")]
        [ LocalizedCategory("LC_Appearance") ]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
        public AppearanceBase ItemAreaAppearance
        {
            // Item area slot, created on first read.
            get 
            { 
                if ( this.itemAreaAppearanceHolder == null )
                {
                    this.itemAreaAppearanceHolder = new AppearanceHolder();
					// Edits inside this appearance surface as PropertyIds.ItemAreaAppearance, the
					// last comparison in OnSubObjectPropChanged.
					this.itemAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }
				
                // Reattaches the collection on each read while a bar is reachable.
                if ( this.ExplorerBar != null )
                    this.itemAreaAppearanceHolder.Collection = this.ExplorerBar.Appearances;

                return this.itemAreaAppearanceHolder.Appearance; 
            }
            set
            {
                // Equal reassignment on a populated slot is ignored.
                if ( this.itemAreaAppearanceHolder == null || !this.itemAreaAppearanceHolder.HasAppearance || value != this.itemAreaAppearanceHolder.Appearance )
                {
                    if ( this.itemAreaAppearanceHolder == null )
                    {
                        this.itemAreaAppearanceHolder = new AppearanceHolder();
						this.itemAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }
                    
                    // Collection first, then value.
                    if ( this.ExplorerBar != null )
                        this.itemAreaAppearanceHolder.Collection = this.ExplorerBar.Appearances;

                    // Stored even while copying.
                    this.itemAreaAppearanceHolder.Appearance = value;
                    
                    // Raises PropertyIds.ItemAreaAppearance outside InitializeFrom.
                    if ( !this.isInitializing )
                        this.NotifyPropChange( PropertyIds.ItemAreaAppearance );
                }
            }
        }

        /// <summary>
        /// Indicates if this object has a <see cref="UltraExplorerBarGroupAppearances.ItemAreaAppearance"/> that is not the default value.
        /// </summary>
        [ Browsable( false ) ]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
        public bool HasItemAreaAppearance
        {
            get
            {
                // Reports false without creating a holder.
                return this.itemAreaAppearanceHolder != null && this.itemAreaAppearanceHolder.HasAppearance;
            }
        }

		/// <summary>
		/// Indicates if this object has properties that need to be serialized.
		/// </summary>
		/// <returns></returns>
        protected bool ShouldSerializeItemAreaAppearance( )
        {
            // Guards the null holder before asking it about serialization.
            return this.HasItemAreaAppearance && this.itemAreaAppearanceHolder.ShouldSerialize();
        }

        /// <summary>
        /// Reinitializes the <see cref="UltraExplorerBarGroupAppearances.ItemAreaAppearance"/> to its default value. 
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced) ]
        public void ResetItemAreaAppearance()
        {
            // Silent for an empty slot.
            if ( this.HasItemAreaAppearance )
            {
                // Resets content and keeps the holder.
                this.itemAreaAppearanceHolder.Reset();
                this.NotifyPropChange( PropertyIds.ItemAreaAppearance );
            }
        }
        #endregion  // Public Properties


        #region Private/Internal Properties

        /// <summary>
        /// Exposes the owner set by the constructor or by Initialize; it is null for clones and
        /// deserialized instances until Initialize runs.
        /// </summary>
        internal UltraExplorerBarGroupSettings GroupSettings
        {
            get { return this.groupSettings;}
		}

        /// <summary>
        /// Returns the group that owns the group settings.
        /// </summary>
        /// <value>UltraExplorerBarGroup object</value>
        internal UltraExplorerBarGroup Group
        {
            get
            {
                // Unlike ExplorerBar, this does not check for missing settings, so callers need a
                // non-null GroupSettings before reading it.
                return this.GroupSettings.Group;
            }
		}

        /// <summary>
        /// Retrieves a reference to the UltraExplorerBar object.
        /// </summary>
        internal UltraExplorerBar ExplorerBar
        {
            get
            {
                // Returning null here is what lets the property accessors skip collection wiring
                // on an unowned instance.
                if ( this.groupSettings == null )
                    return null;

                // Every holder's Collection comes from this bar's Appearances, so all the slots
                // share one collection per explorer bar.
                return this.groupSettings.ExplorerBar;
            }
        }
        #endregion  //Private/Internal Proeperties

        #region Methods

        /// <summary>
        /// Reset all properties to their default values ( <see cref="Infragistics.Win.AppearanceBase.Reset()" />).
        /// </summary>
		public virtual void Reset()
        {
            // Resets each slot through its own Reset method, so only slots that currently hold an
            // appearance raise a notification. Example: with three populated slots, this raises
            // three appearance notifications, plus whatever ResetTag raises.
            this.ResetAppearance();
            this.ResetActiveAppearance();
            this.ResetActiveHeaderAppearance();
            this.ResetEditAppearance();
            this.ResetHeaderAppearance();
            this.ResetHeaderHotTrackAppearance();
            this.ResetHotTrackAppearance();
            this.ResetNavigationPaneHeaderAppearance();
            this.ResetNavigationOverflowButtonAppearance();
            this.ResetNavigationOverflowButtonHotTrackAppearance();
            this.ResetNavigationOverflowButtonSelectedAppearance();
            this.ResetSelectedAppearance();
            this.ResetSelectedHeaderAppearance();
            this.ResetScrollButtonAppearance();
            this.ResetScrollButtonHotTrackAppearance();
            this.ResetItemAreaAppearance();

			// The tag is cleared last, after all sixteen appearance slots.
			this.ResetTag();
        }

		/// <summary>
		/// Indicates if this object has properties that need to be serialized.
		/// </summary>
		/// <returns></returns>
        protected internal virtual bool ShouldSerialize()
        {
            // True as soon as any slot or the tag needs writing; the || chain stops at the first
            // true result, so later slots are not checked once one qualifies.
            return this.ShouldSerializeAppearance( ) ||
                this.ShouldSerializeActiveAppearance( ) ||
                this.ShouldSerializeActiveHeaderAppearance() ||
                this.ShouldSerializeEditAppearance( ) ||
                this.ShouldSerializeHeaderAppearance( ) ||
                this.ShouldSerializeHeaderHotTrackAppearance( ) ||
                this.ShouldSerializeHotTrackAppearance( ) ||
                this.ShouldSerializeNavigationPaneHeaderAppearance() ||
                this.ShouldSerializeNavigationOverflowButtonAppearance() ||
                this.ShouldSerializeNavigationOverflowButtonHotTrackAppearance() ||
                this.ShouldSerializeNavigationOverflowButtonSelectedAppearance() ||
                this.ShouldSerializeSelectedAppearance( ) ||
                this.ShouldSerializeSelectedHeaderAppearance( ) ||
                this.ShouldSerializeScrollButtonAppearance() ||
                this.ShouldSerializeScrollButtonHotTrackAppearance( ) ||
                this.ShouldSerializeItemAreaAppearance( ) ||
				this.ShouldSerializeTag();
        }

        #endregion  // Methods

        #region Clone

        /// <summary>
        /// Builds an unowned copy. The setters used by InitializeFrom create and subscribe the
        /// copy's holders, but with no explorer bar reachable none of them gets a Collection until
        /// Initialize or a later property access supplies one.
        /// </summary>
        internal UltraExplorerBarGroupAppearances Clone( )
        {
            // The parameterless constructor leaves groupSettings null, so the copy belongs to no
            // settings object.
            UltraExplorerBarGroupAppearances newAppearances = new UltraExplorerBarGroupAppearances(); 
            // Each populated appearance is assigned as a clone rather than as the source's own
            // object, so edits to the copy's appearances go to different objects from the
            // source's.
            newAppearances.InitializeFrom( this );

            return newAppearances;
        }

        #endregion  //Clone

        #region Initialize

        /// <summary>
        /// Attaches this object to its settings and, if that yields an explorer bar, connects each
        /// existing holder to the bar's Appearances collection and subscribes to its changes.
        /// Holders that are still null are left alone; their property accessors wire them on first
        /// use. With no explorer bar reachable, only groupSettings is stored.
        /// </summary>
        internal void Initialize( UltraExplorerBarGroupSettings groupSettings )
        {
            // Assigned first, because the ExplorerBar check below reads through this field.
            this.groupSettings = groupSettings;

            // The whole wiring block depends on the new owner reaching an explorer bar.
            if ( this.ExplorerBar != null )
            {
                if ( this.appearanceHolder != null )
                {
                    // Holders restored by the deserialization constructor get their collection
                    // here for the first time.
                    this.appearanceHolder.Collection = this.ExplorerBar.Appearances;
					// This is where a restored holder first gets its change handler, so edits
					// inside it start reaching OnSubObjectPropChanged.
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                if ( this.activeAppearanceHolder != null )
                {
                    this.activeAppearanceHolder.Collection = this.ExplorerBar.Appearances;
					this.activeAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                if ( this.activeHeaderAppearanceHolder != null )
                {
                    this.activeHeaderAppearanceHolder.Collection = this.ExplorerBar.Appearances;
					this.activeHeaderAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                if ( this.editAppearanceHolder != null )
                {
                    this.editAppearanceHolder.Collection = this.ExplorerBar.Appearances;
					this.editAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                if ( this.headerAppearanceHolder != null )
                {
                    this.headerAppearanceHolder.Collection = this.ExplorerBar.Appearances;
                    // Same collection and subscription step, applied to the header holder when it
                    // exists.
                    this.headerAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                if ( this.headerHotTrackAppearanceHolder != null )
                {
                    this.headerHotTrackAppearanceHolder.Collection = this.ExplorerBar.Appearances;
					this.headerHotTrackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                if ( this.hotTrackAppearanceHolder != null )
                {
                    this.hotTrackAppearanceHolder.Collection = this.ExplorerBar.Appearances;
					this.hotTrackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                if ( this.navigationOverflowButtonAppearanceHolder != null )
                {
                    this.navigationOverflowButtonAppearanceHolder.Collection = this.ExplorerBar.Appearances;
					this.navigationOverflowButtonAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                if ( this.navigationOverflowButtonHotTrackAppearanceHolder != null )
                {
                    this.navigationOverflowButtonHotTrackAppearanceHolder.Collection = this.ExplorerBar.Appearances;
					this.navigationOverflowButtonHotTrackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                if ( this.navigationOverflowButtonSelectedAppearanceHolder != null )
                {
                    this.navigationOverflowButtonSelectedAppearanceHolder.Collection = this.ExplorerBar.Appearances;
					this.navigationOverflowButtonSelectedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                if ( this.navigationPaneHeaderAppearanceHolder != null )
                {
                    this.navigationPaneHeaderAppearanceHolder.Collection = this.ExplorerBar.Appearances;
					// The navigation pane header holder is wired in the same way when present.
					this.navigationPaneHeaderAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                if ( this.selectedAppearanceHolder != null )
                {
                    this.selectedAppearanceHolder.Collection = this.ExplorerBar.Appearances;
					this.selectedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                if ( this.selectedHeaderAppearanceHolder != null )
                {
                    this.selectedHeaderAppearanceHolder.Collection = this.ExplorerBar.Appearances;
					this.selectedHeaderAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                if ( this.scrollButtonAppearanceHolder != null )
                {
                    this.scrollButtonAppearanceHolder.Collection = this.ExplorerBar.Appearances;
					this.scrollButtonAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                if ( this.scrollButtonHotTrackAppearanceHolder != null )
                {
                    this.scrollButtonHotTrackAppearanceHolder.Collection = this.ExplorerBar.Appearances;
					this.scrollButtonHotTrackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                if ( this.itemAreaAppearanceHolder != null )
                {
                    this.itemAreaAppearanceHolder.Collection = this.ExplorerBar.Appearances;
					// The item area holder is the last one connected; the set of holders handled
					// here matches the sixteen backing fields.
					this.itemAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }
			}
        }
        #endregion //Initialize
        
        #region InitializeFrom

		/// <summary>
		/// Copies every slot the source has populated by assigning a clone through the public
		/// setter, which creates and subscribes the local holder. isInitializing is raised first so
		/// those setters skip NotifyPropChange. Slots the source lacks are not touched, so a value
		/// already set here survives the copy.
		/// </summary>
		internal void InitializeFrom( UltraExplorerBarGroupAppearances source )
		{
            // Set before any assignment so none of the setters below raises a notification.
            this.isInitializing = true;
            // The try ensures the flag is cleared even if a Clone call or an assignment throws.
            try
            {
			    // Testing Has on the source avoids reading source.Appearance on an empty slot,
			    // which would create a holder on the source object as a side effect.
			    if ( source.HasAppearance )
				    this.Appearance = source.Appearance.Clone();
			
			    // Only a populated active slot is copied; an empty one leaves this object's slot
			    // as it was.
			    if ( source.HasActiveAppearance )
				    this.ActiveAppearance = source.ActiveAppearance.Clone();
			
			    // Copies the active header slot when the source has one.
			    if ( source.HasActiveHeaderAppearance )
				    this.ActiveHeaderAppearance = source.ActiveHeaderAppearance.Clone();

			    // Copies the edit slot when the source has one.
			    if ( source.HasEditAppearance )
				    this.EditAppearance = source.EditAppearance.Clone();
			
			    // Copies the header slot when the source has one.
			    if ( source.HasHeaderAppearance )
				    this.HeaderAppearance = source.HeaderAppearance.Clone();
			
			    // Copies the hot-tracked header slot when the source has one.
			    if ( source.HasHeaderHotTrackAppearance )
				    this.HeaderHotTrackAppearance = source.HeaderHotTrackAppearance.Clone();

			    // Copies the hot-track slot when the source has one.
			    if ( source.HasHotTrackAppearance )
				    this.HotTrackAppearance = source.HotTrackAppearance.Clone();

			    // The item area slot is copied here, earlier than its position in the field list;
			    // the order of these copies does not matter because each touches only its own
			    // holder.
			    if ( source.HasItemAreaAppearance )
				    this.ItemAreaAppearance = source.ItemAreaAppearance.Clone();

                // The navigation overflow button slots follow, each copied only when populated in
                // the source.
                if ( source.HasNavigationOverflowButtonAppearance )
                    this.NavigationOverflowButtonAppearance = source.NavigationOverflowButtonAppearance.Clone();

                // Copies the hot-tracked overflow button slot when the source has one.
                if ( source.HasNavigationOverflowButtonHotTrackAppearance )
                    this.NavigationOverflowButtonHotTrackAppearance = source.NavigationOverflowButtonHotTrackAppearance.Clone();
			
                // Copies the selected overflow button slot when the source has one.
                if ( source.HasNavigationOverflowButtonSelectedAppearance )
                    this.NavigationOverflowButtonSelectedAppearance = source.NavigationOverflowButtonSelectedAppearance.Clone();

                // Copies the navigation pane header slot when the source has one.
                if ( source.HasNavigationPaneHeaderAppearance )
                    this.NavigationPaneHeaderAppearance = source.NavigationPaneHeaderAppearance.Clone();
			
			    // Copies the selected slot when the source has one.
			    if ( source.HasSelectedAppearance )
				    this.SelectedAppearance = source.SelectedAppearance.Clone();
			
			    // Copies the selected header slot when the source has one.
			    if ( source.HasSelectedHeaderAppearance )
				    this.SelectedHeaderAppearance = source.SelectedHeaderAppearance.Clone();

			    // Copies the scroll button slot when the source has one.
			    if ( source.HasScrollButtonAppearance )
				    this.ScrollButtonAppearance = source.ScrollButtonAppearance.Clone();

			    // Copies the hot-tracked scroll button slot when the source has one.
			    if ( source.HasScrollButtonHotTrackAppearance )
				    this.ScrollButtonHotTrackAppearance = source.ScrollButtonHotTrackAppearance.Clone();
            }
            finally
            {
                // Clearing the flag in finally restores normal notification for every later
                // property set, whether or not the copy completed.
                this.isInitializing = false;
            }

		}
        #endregion  // InitializeFrom
    }
}
