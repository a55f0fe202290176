/*
 * Binds a data source's rows to the calendar info's Owners collection. Member names live in the
 * base PropertyNames array, one slot per OwnersDataBindingPropertyId name, and each setter strips
 * the name, rebuilds property descriptors and raises the matching notification. The private
 * adapter lets the base binding code add, remove, count and enumerate owners without reaching into
 * OwnersCollection directly. After a full synchronization, appointments and notes are passed
 * through their owner-removal helpers with null and then all appointments are dirtied.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;

using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule
{
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class OwnersDataBinding : DataBindingsBase
    {
        /// <summary>
        /// Created once in the constructor around the calendar info's Owners collection and
        /// returned from ItemList for the object's lifetime.
        /// </summary>
        private OwnersAdapter ownersAdapter = null;

        /// <summary>
        /// The slot count is the full count of OwnersDataBindingPropertyId names, so every id,
        /// AllPropertiesMember included, has a slot in PropertyNames.
        /// </summary>
        internal OwnersDataBinding(UltraCalendarInfo ownerCalendarInfo) :
            base(ownerCalendarInfo, Enum.GetNames(typeof(OwnersDataBindingPropertyId)).Length)
        {
            this.ownersAdapter = new OwnersAdapter(this.OwnerCalendarInfo.Owners);
        }

        internal override DataBoundItemsBase ItemList
        {
            get
            {
                return this.ownersAdapter;
            }
        }

        /// <summary>
        /// Any call through this path throws with the localized "cannot bind" message, so no
        /// per-item descriptor is ever produced here.
        /// </summary>
        protected override PropertyDescriptor ItemPropertyDescriptorCreator(Type type, string name)
        {
            throw new Exception(SR.GetString("LE_OwnersDataBinding_CannotBind"));
        }

        /// <summary>
        /// The base sync runs first; the owner-removal helpers are then called with null for
        /// appointments and notes, and every appointment is dirtied with true so it is reread
        /// against the rebuilt owner list.
        /// </summary>
        protected override void FullSynchronization(IList itemList, IList boundList)
        {
            base.FullSynchronization(itemList, boundList);
            this.OwnerCalendarInfo.Appointments.RemoveAllAppointmentsForOwnerInternal(null);
            this.OwnerCalendarInfo.Notes.RemoveAllNotesForOwnerInternal(null);
            this.OwnerCalendarInfo.Appointments.DirtyAllAppointments(true);
        }

        /// <summary>
        /// Each member forwards to the wrapped OwnersCollection, using its helper methods rather
        /// than its public add and remove calls.
        /// </summary>
        private class OwnersAdapter : DataBoundItemsBase
        {
            private OwnersCollection owners = null;

            public OwnersAdapter(OwnersCollection owners)
                : base()
            {
                this.owners = owners;
            }

            /// <summary>
            /// Per-owner dirtying is optional, but the version bump and the Owner notification run
            /// on every call.
            /// </summary>
            public override void DirtyList(bool dirtyEveryItem)
            {
                if (dirtyEveryItem)
                {
                    this.owners.DirtyAllOwners();
                }

                // bump version numbers so people enumerating will get InvalidOperationException
                this.owners.BumpVersion();
                this.owners.NotifyPropChange(PropertyIds.Owner);
            }

            public override void Clear()
            {
                this.owners.ClearHelper(false);
            }

            /// <summary>
            /// A value that is not an Owner reaches AddOwnerHelper as null through the as cast.
            /// </summary>
            public override int Add(object value)
            {
                return this.owners.AddOwnerHelper(value as Owner);
            }

            public override int Count
            {
                get { return this.owners.Count; }
            }

            /// <summary>
            /// The owner is fetched by index first because RemoveHelper takes the object, not its
            /// position.
            /// </summary>
            public override void RemoveAt(int index)
            {
                this.owners.RemoveHelper(this.owners[index]);
            }

            public override object this[int index]
            {
                get { return this.owners[index]; }
            }

            public override IEnumerator GetEnumerator()
            {
                return this.owners.GetEnumerator();
            }
        }

        /// <summary>
        /// Indexed by (int)OwnersDataBindingPropertyId in SetPropertyName, so its five entries must
        /// stay in the same order as that enum's members.
        /// </summary>
        private static PropertyIds[] notificationMapping = new PropertyIds[] 
		{ 
			PropertyIds.KeyMember, 
			PropertyIds.NameMember, 
			PropertyIds.EmailAddressMember, 
			PropertyIds.VisibleMember,
			PropertyIds.AllPropertiesMember
		};

        /// <summary>
        /// The result of DirtyItem(true) on the new Owner decides isValidItem, and the owner's
        /// SubObjectPropChanged is wired to its own OnThisObjectChanged before it is returned.
        /// </summary>
        internal override IDataBoundItem DataBoundItemCreator(int listIndex, object listObject, out bool isValidItem)
        {
            Owner newDataBoundOwner = new Owner(this.OwnerCalendarInfo, listIndex, listObject);
            isValidItem = ((IDataBoundItem)newDataBoundOwner).DirtyItem(true);
            newDataBoundOwner.SubObjectPropChanged += new SubObjectPropChangeEventHandler(newDataBoundOwner.OnThisObjectChanged);
            return newDataBoundOwner;
        }

        private string GetPropertyName(OwnersDataBindingPropertyId currentPropertyId)
        {
            return this.PropertyNames[(int)currentPropertyId];
        }

        /// <summary>
        /// The stripped name is compared with the stored one, so setting the same member again
        /// skips the descriptor rebuild and the notification.
        /// </summary>
        private void SetPropertyName(string name, OwnersDataBindingPropertyId currentPropertyId)
        {
            string strippedMember = DataBindingUtils.StripMember(name);

            if (strippedMember != this.PropertyNames[(int)currentPropertyId])
            {
                this.PropertyNames[(int)currentPropertyId] = strippedMember;

                this.InitializePropertyDescriptors();
                this.NotifyPropChange(notificationMapping[(int)currentPropertyId]);
            }
        }

        /// <summary>
        /// Specifies the data source field to which to bind the key property of the bound owner objects. (Default: <b><see langword="null"/></b>).
        /// </summary>
        [DefaultValue(null)]
        [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
        [LocalizedDescription("LD_OwnersDataBinding_P_KeyMember")]
        [LocalizedCategory("LC_Data")]
        public string KeyMember
        {
            get { return GetPropertyName(OwnersDataBindingPropertyId.KeyMember); }
            set { SetPropertyName(value, OwnersDataBindingPropertyId.KeyMember); }
        }

        /// <summary>
        /// Specifies the data source field to which to bind the name property of the bound owner objects. (Default: <b><see langword="null"/></b>).
        /// </summary>
        [DefaultValue(null)]
        [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
        [LocalizedDescription("LD_OwnersDataBinding_P_NameMember")]
        [LocalizedCategory("LC_Data")]
        public string NameMember
        {
            get { return GetPropertyName(OwnersDataBindingPropertyId.NameMember); }
            set { SetPropertyName(value, OwnersDataBindingPropertyId.NameMember); }
        }

        /// <summary>
        /// Specifies the data source field to which to bind the email address of the bound owner objects. (Default: <b><see langword="null"/></b>).
        /// </summary>
        [DefaultValue(null)]
        [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
        [LocalizedDescription("LD_OwnersDataBinding_P_EmailAddressMember")]
        [LocalizedCategory("LC_Data")]
        public string EmailAddressMember
        {
            get { return GetPropertyName(OwnersDataBindingPropertyId.EmailAddressMember); }
            set { SetPropertyName(value, OwnersDataBindingPropertyId.EmailAddressMember); }
        }

        /// <summary>
        /// Specifies the data source field to which to bind the visible property of the bound owner objects. (Default: <b><see langword="null"/></b>).
        /// </summary>
        [DefaultValue(null)]
        [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
        [LocalizedDescription("LD_OwnersDataBinding_P_VisibleMember")]
        [LocalizedCategory("LC_Data")]
        public string VisibleMember
        {
            get { return GetPropertyName(OwnersDataBindingPropertyId.VisibleMember); }
            set { SetPropertyName(value, OwnersDataBindingPropertyId.VisibleMember); }
        }

        [DefaultValue(null)]
        [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
        [LocalizedDescription("LD_OwnersDataBinding_P_AllPropertiesMember")]
        [LocalizedCategory("LC_Data")]
        public string AllPropertiesMember
        {
            get { return GetPropertyName(OwnersDataBindingPropertyId.AllPropertiesMember); }
            set { SetPropertyName(value, OwnersDataBindingPropertyId.AllPropertiesMember); }
        }

        /// <summary>
        /// True when any member name has been set or the base reports state worth saving.
        /// </summary>
        public bool ShouldSerialize()
        {
            return
                KeyMember != null ||
                NameMember != null ||
                EmailAddressMember != null ||
                VisibleMember != null ||
                AllPropertiesMember != null ||
                base.ShouldSerialize();
        }
    }
}
