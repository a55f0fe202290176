/*
 * Holds one imported client record as a CSLA editable business object and moves it to and from SQL
 * Server through stored procedures. The record carries address, phone, four contact slots, staff
 * and grouping identifiers and an alternative address. Callers get an instance only through the
 * static factories, which check permission and then call the data portal, which in turn runs the
 * private DataPortal_ methods here. Every string field starts as an empty string and every setter
 * turns null into an empty string, so those fields hold no nulls after construction or assignment.
 * Fetch loads all fields and the row timestamp, and Save routes to insert, update or delete;
 * insert and update share DoInsertUpdate for the field parameters and the new timestamp. A
 * separate command object answers whether a record exists without loading it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Security;
using Csla;
using Csla.Validation;
using Csla.Data;

namespace EltaRia.BusinessLayer { 
	/// <summary>
	/// Serializable because the data portal may carry the object across a process boundary by
	/// serializing it. Every field travels with it, and so do the nested Criteria and ExistsCommand
	/// types, which are serializable for the same reason.
	/// </summary>
	[Serializable()]
	public class ClientImport : BusinessBase<ClientImport>
	{

		/// <summary>
		/// Database key. It is zero until Fetch or Insert assigns it; the Id property has no
		/// setter, so only those two paths change it.
		/// </summary>
		private	int	 _id; 
		/// <summary>
		/// Read from and written to the ClientIntegrationLink column, not a column named Code.
		/// </summary>
		private string _code = string.Empty; 
		private string _name = string.Empty; 
		/// <summary>
		/// Either set directly through ShortName or derived inside the Name setter; whichever
		/// assignment happens last decides the stored value.
		/// </summary>
		private string _shortName = string.Empty; 
		private string _address1 = string.Empty; 
		private string _address2 = string.Empty; 
		private string _address3 = string.Empty; 
		private string _city = string.Empty; 
		private string _province = string.Empty; 
		private string _country = string.Empty; 
		private string _postalCode = string.Empty; 
		/// <summary>
		/// The four phone fields map by position: _phone, _fax, _phone3 and _mobile are Phone1 to
		/// Phone4 in both Fetch and DoInsertUpdate.
		/// </summary>
		private string _phone = string.Empty;  
		private string _fax = string.Empty; 
		private string _phone3 = string.Empty; 
		private string _mobile = string.Empty; 
		private string _email = string.Empty; 
		private string _webSite = string.Empty; 
		
		/// <summary>
		/// Four contact slots, each split into pre-name, first name, last name, post-name and
		/// title. Slot n of every group belongs to the same contact and matches the columns and
		/// parameters with suffix n.
		/// </summary>
		private string _contactPreName1 = string.Empty; 
		private string _contactPreName2 = string.Empty;
        private string _contactPreName3 = string.Empty; 
		private string _contactPreName4 = string.Empty; 
        private string _contactFirstName1 = string.Empty; 
		private string _contactFirstName2 = string.Empty;
        private string _contactFirstName3 = string.Empty; 
		private string _contactFirstName4 = string.Empty; 
        private string _contactLastName1 = string.Empty; 
		private string _contactLastName2 = string.Empty;
        private string _contactLastName3 = string.Empty;
        private string _contactLastName4 = string.Empty;
        private string _contactPostName1 = string.Empty; 
        private string _contactPostName2 = string.Empty;
        private string _contactPostName3 = string.Empty;
        private string _contactPostName4 = string.Empty;
        private string _contactTitle1 = string.Empty;
        private string _contactTitle2 = string.Empty;
        private string _contactTitle3 = string.Empty;
        private string _contactTitle4 = string.Empty;

		/// <summary>
		/// Identifiers kept as strings and passed through unparsed to the columns and parameters of
		/// the same name; nothing here checks that they refer to existing rows.
		/// </summary>
		private string _engagementTypeId = string.Empty;
		private string _partnerId = string.Empty;
		private string _managerId = string.Empty;
		private string _officeId = string.Empty;
		private string _departmentId = string.Empty;
		private string _clientGroupId = string.Empty;

		/// <summary>
		/// Second address block, loaded and saved exactly like the main address fields.
		/// </summary>
		private string _alternativeAddress1 = string.Empty; 
		private string _alternativeAddress2 = string.Empty; 
		private string _alternativeAddress3 = string.Empty; 
		private string _alternativeCity = string.Empty; 
		private string _alternativeProvince = string.Empty; 
		private string _alternativeCountry = string.Empty; 
		private string _alternativePostalCode = string.Empty; 
		
		/// <summary>
		/// Free text; no rule in this class checks its format.
		/// </summary>
		private	string _yearEnd = string.Empty; 
		/// <summary>
		/// A string rather than a bool, so whatever text the database returns is stored and sent
		/// back unchanged.
		/// </summary>
		private	string _isClientGroup = string.Empty;  
		
		private byte[] _timestamp = new byte[8]; 
		
		
		/// <summary>
		/// Marks Id as the primary key and an identity column for data-binding designers.
		/// </summary>
		[DataObjectField(true, true)]
		public int Id
		{
			// CanReadProperty(true) throws a security exception when the current user may not read
			// this property; every getter in the class starts with the same check.
			get
			{
				CanReadProperty(true);
				return _id;
			}
		}

		/// <summary>
		/// Pattern shared by every string property. It checks write rights and coerces null to
		/// empty; only when the value differs does it store the value and call PropertyHasChanged,
		/// so assigning an equal value leaves the object unchanged.
		/// </summary>
		public string Code
		{
			get
			{
				CanReadProperty(true);
				return _code;
			}
			set
			{
				CanWriteProperty(true);
				if(value == null) value = string.Empty;
				if (_code != value)
				{
					_code = value;
					// PropertyHasChanged marks the object dirty and reruns the validation rules
					// for the property. The dirty flag is what later lets DataPortal_Update go to
					// the database.
					PropertyHasChanged();
				}
			}
		}
		 
		 
		public string Name
		{
			get
			{
				CanReadProperty(true);
				return _name;
			}
			set
			{
				CanWriteProperty(true);
				if(value == null) value = string.Empty;
				// Compared after null becomes empty, so setting null on an empty name is not a
				// change.
				if (_name != value)
				{
					_name = value;
					// A name longer than 10 characters is cut to its first 9, otherwise it is
					// copied whole. For example, ABCDEFGHIJK (11 characters) gives ABCDEFGHI, and
					// a 10-character name stays at 10. The short name therefore never exceeds 10
					// characters.
					if (_name.Length > 10) {
						_shortName = _name.Substring(0,9); 
					} else {
						_shortName = _name;
					}
					
					// _shortName is written to the field directly, bypassing the ShortName setter
					// with its write check and comparison. Only this one change notification is
					// raised.
					PropertyHasChanged();
				}
			}
		}
		 
		 
		public string ShortName
		{
			get
			{
				CanReadProperty(true);
				return _shortName;
			}
			set
			{
				CanWriteProperty(true);
				if(value == null) value = string.Empty;
				// Setting ShortName after Name overrides the derived value; setting Name to a
				// different value later recomputes it and discards the override.
				if (_shortName != value)
				{
					_shortName = value;
					PropertyHasChanged();
				}
			}
		}
		
		
		
		
		
		/// <summary>
		/// Main address lines; Fetch and DoInsertUpdate use the same names for their columns and
		/// parameters.
		/// </summary>
		public string Address1
		{
			get
			{
				CanReadProperty(true);
				return _address1;
			}
			set
			{
				CanWriteProperty(true);
				if(value == null) value = string.Empty;
				if (_address1 != value)
				{
					_address1 = value;
					PropertyHasChanged();
				}
			}
		}
		 
		 
		public string Address2
		{
			get
			{
				CanReadProperty(true);
				return _address2;
			}
			set
			{
				CanWriteProperty(true);
				if(value == null) value = string.Empty;
				if (_address2 != value)
				{
					_address2 = value;
					PropertyHasChanged();
				}
			}
		}
		 
		public string Address3
		{
			get
			{
				CanReadProperty(true);
				return _address3;
			}
			set
			{
				CanWriteProperty(true);
				if(value == null) value = string.Empty;
				if (_address3 != value)
				{
					_address3 = value;
					PropertyHasChanged();
				}
			}
		}

		public string City
		{
			get
			{
				CanReadProperty(true);
				return _city;
			}
			set
			{
				CanWriteProperty(true);
				if(value == null) value = string.Empty;
				if (_city != value)
				{
					_city = value;
					PropertyHasChanged();
				}
			}
		}
		 
		public string Province
		{
			get
			{
				CanReadProperty(true);
				return _province;
			}
			set
			{
				CanWriteProperty(true);
				if(value == null) value = string.Empty;
				if (_province != value)
				{
					_province = value;
					PropertyHasChanged();
				}
			}
		}
		 
		public string Country
		{
			get
			{
				CanReadProperty(true);
				return _country;
			}
			set
			{
				CanWriteProperty(true);
				if(value == null) value = string.Empty;
				if (_country != value)
				{
					_country = value;
					PropertyHasChanged();
				}
			}
		}
		
		public string PostalCode
		{
			get
			{
				CanReadProperty(true);
				return _postalCode;
			}
			set
			{
				CanWriteProperty(true);
				if(value == null) value = string.Empty;
				if (_postalCode != value)
				{
					_postalCode = value;
					PropertyHasChanged();
				}
			}
		}
		
		/// <summary>
		/// Exposed as Phone but stored as Phone1; Fax, Phone3 and Mobile follow as Phone2 to
		/// Phone4.
		/// </summary>
		public string Phone
		{
			get
			{
				CanReadProperty(true);
				return _phone;
			}
			set
			{
				CanWriteProperty(true);
				if(value == null) value = string.Empty;
				if (_phone != value)
				{
					_phone = value;
					PropertyHasChanged();
				}
			}
		}

		public string Fax
		{
			get
			{
				CanReadProperty(true);
				return _fax;
			}
			set
			{
				CanWriteProperty(true);
				if(value == null) value = string.Empty;
				if (_fax != value)
				{
					_fax = value;
					PropertyHasChanged();
				}
			}
		}
		 
		public string Phone3
		{
			get
			{
				CanReadProperty(true);
				return _phone3;
			}
			set
			{
				CanWriteProperty(true);
				if(value == null) value = string.Empty;
				if (_phone3 != value)
				{
					_phone3 = value;
					PropertyHasChanged();
				}
			}
		}
		 
		public string Mobile
		{
			get
			{
				CanReadProperty(true);
				return _mobile;
			}
			set
			{
				CanWriteProperty(true);
				if(value == null) value = string.Empty;
				if (_mobile != value)
				{
					_mobile = value;
					PropertyHasChanged();
				}
			}
		}
		 
		public string Email
		{
			get
			{
				CanReadProperty(true);
				return _email;
			}
			set
			{
				CanWriteProperty(true);
				if(value == null) value = string.Empty;
				if (_email != value)
				{
					_email = value;
					PropertyHasChanged();
				}
			}
		}
		 
		public string WebSite
		{
			get
			{
				CanReadProperty(true);
				return _webSite;
			}
			set
			{
				CanWriteProperty(true);
				if(value == null) value = string.Empty;
				if (_webSite != value)
				{
					_webSite = value;
					PropertyHasChanged();
				}
			}
		}
		
		
		
		/// <summary>
		/// Start of contact slot 1; pre-name, first name, last name, post-name and title together
		/// make up one contact.
		/// </summary>
		public string ContactPreName1
		{
			get
			{
				CanReadProperty(true);
				return _contactPreName1;
			}
			set
			{
				CanWriteProperty(true);
				if(value == null) value = string.Empty;
				if (_contactPreName1 != value)
				{
					_contactPreName1 = value;
					PropertyHasChanged();
				}
			}
		}
		 
		public string ContactFirstName1
		{
			get
			{
				CanReadProperty(true);
				return _contactFirstName1;
			}
			set
			{
				CanWriteProperty(true);
				if(value == null) value = string.Empty;
				if (_contactFirstName1 != value)
				{
					_contactFirstName1 = value;
					PropertyHasChanged();
				}
			}
		}
		 
		public string ContactLastName1
		{
			get
			{
				CanReadProperty(true);
				return _contactLastName1;
			}
			set
			{
				CanWriteProperty(true);
				if(value == null) value = string.Empty;
				if (_contactLastName1 != value)
				{
					_contactLastName1 = value;
					PropertyHasChanged();
				}
			}
		}
		 
		public string ContactPostName1
		{
			get
			{
				CanReadProperty(true);
				return _contactPostName1;
			}
			set
			{
				CanWriteProperty(true);
				if(value == null) value = string.Empty;
				if (_contactPostName1 != value)
				{
					_contactPostName1 = value;
					PropertyHasChanged();
				}
			}
		}

		public string ContactTitle1
		{
			get
			{
				CanReadProperty(true);
				return _contactTitle1;
			}
			set
			{
				CanWriteProperty(true);
				if(value == null) value = string.Empty;
				if (_contactTitle1 != value)
				{
					_contactTitle1 = value;
					PropertyHasChanged();
				}
			}
		}


		/// <summary>
		/// Contact slot 2, same layout as slot 1.
		/// </summary>
		public string ContactPreName2
		{
			get
			{
				CanReadProperty(true);
				return _contactPreName2;
			}
			set
			{
				CanWriteProperty(true);
				if(value == null) value = string.Empty;
				if (_contactPreName2 != value)
				{
					_contactPreName2 = value;
					PropertyHasChanged();
				}
			}
		}
		 
		public string ContactFirstName2
		{
			get
			{
				CanReadProperty(true);
				return _contactFirstName2;
			}
			set
			{
				CanWriteProperty(true);
				if(value == null) value = string.Empty;
				if (_contactFirstName2 != value)
				{
					_contactFirstName2 = value;
					PropertyHasChanged();
				}
			}
		}
		 
		public string ContactLastName2
		{
			get
			{
				CanReadProperty(true);
				return _contactLastName2;
			}
			set
			{
				CanWriteProperty(true);
				if(value == null) value = string.Empty;
				if (_contactLastName2 != value)
				{
					_contactLastName2 = value;
					PropertyHasChanged();
				}
			}
		}
		 
		public string ContactPostName2
		{
			get
			{
				CanReadProperty(true);
				return _contactPostName2;
			}
			set
			{
				CanWriteProperty(true);
				if(value == null) value = string.Empty;
				if (_contactPostName2 != value)
				{
					_contactPostName2 = value;
					PropertyHasChanged();
				}
			}
		}

		public string ContactTitle2
		{
			get
			{
				CanReadProperty(true);
				return _contactTitle2;
			}
			set
			{
				CanWriteProperty(true);
				if(value == null) value = string.Empty;
				if (_contactTitle2 != value)
				{
					_contactTitle2 = value;
					PropertyHasChanged();
				}
			}
		}



		/// <summary>
		/// Contact slot 3, same layout as slot 1.
		/// </summary>
		public string ContactPreName3
		{
			get
			{
				CanReadProperty(true);
				return _contactPreName3;
			}
			set
			{
				CanWriteProperty(true);
				if(value == null) value = string.Empty;
				if (_contactPreName3 != value)
				{
					_contactPreName3 = value;
					PropertyHasChanged();
				}
			}
		}
		 
		public string ContactFirstName3
		{
			get
			{
				CanReadProperty(true);
				return _contactFirstName3;
			}
			set
			{
				CanWriteProperty(true);
				if(value == null) value = string.Empty;
				if (_contactFirstName3 != value)
				{
					_contactFirstName3 = value;
					PropertyHasChanged();
				}
			}
		}
		 
		public string ContactLastName3
		{
			get
			{
				CanReadProperty(true);
				return _contactLastName3;
			}
			set
			{
				CanWriteProperty(true);
				if(value == null) value = string.Empty;
				if (_contactLastName3 != value)
				{
					_contactLastName3 = value;
					PropertyHasChanged();
				}
			}
		}
		 
		public string ContactPostName3
		{
			get
			{
				CanReadProperty(true);
				return _contactPostName3;
			}
			set
			{
				CanWriteProperty(true);
				if(value == null) value = string.Empty;
				if (_contactPostName3 != value)
				{
					_contactPostName3 = value;
					PropertyHasChanged();
				}
			}
		}

		public string ContactTitle3
		{
			get
			{
				CanReadProperty(true);
				return _contactTitle3;
			}
			set
			{
				CanWriteProperty(true);
				if(value == null) value = string.Empty;
				if (_contactTitle3 != value)
				{
					_contactTitle3 = value;
					PropertyHasChanged();
				}
			}
		}



		/// <summary>
		/// Contact slot 4, the last slot; no further contacts can be stored on this object.
		/// </summary>
		public string ContactPreName4
		{
			get
			{
				CanReadProperty(true);
				return _contactPreName4;
			}
			set
			{
				CanWriteProperty(true);
				if(value == null) value = string.Empty;
				if (_contactPreName4 != value)
				{
					_contactPreName4 = value;
					PropertyHasChanged();
				}
			}
		}
		 
		public string ContactFirstName4
		{
			get
			{
				CanReadProperty(true);
				return _contactFirstName4;
			}
			set
			{
				CanWriteProperty(true);
				if(value == null) value = string.Empty;
				if (_contactFirstName4 != value)
				{
					_contactFirstName4 = value;
					PropertyHasChanged();
				}
			}
		}
		 
		public string ContactLastName4
		{
			get
			{
				CanReadProperty(true);
				return _contactLastName4;
			}
			set
			{
				CanWriteProperty(true);
				if(value == null) value = string.Empty;
				if (_contactLastName4 != value)
				{
					_contactLastName4 = value;
					PropertyHasChanged();
				}
			}
		}
		 
		public string ContactPostName4
		{
			get
			{
				CanReadProperty(true);
				return _contactPostName4;
			}
			set
			{
				CanWriteProperty(true);
				if(value == null) value = string.Empty;
				if (_contactPostName4 != value)
				{
					_contactPostName4 = value;
					PropertyHasChanged();
				}
			}
		}

        public string ContactTitle4
        {
            get
            {
                CanReadProperty(true);
                return _contactTitle4;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (_contactTitle4 != value)
                {
                    _contactTitle4 = value;
                    PropertyHasChanged();
                }
            }
        }
		
		
		
		
		/// <summary>
		/// Staff and grouping identifiers; each setter has the same null and change handling as the
		/// text fields.
		/// </summary>
		public string EngagementTypeId
		{
			get
			{
				CanReadProperty(true);
				return _engagementTypeId ;
			}
			set
			{
				CanWriteProperty(true);
				if(value  == null) value  = string.Empty;
				if (_engagementTypeId !=  value )
				{
					_engagementTypeId  =  value ;
					PropertyHasChanged();
				}
			}
		}
		 
		public string PartnerId
		{
			get
			{
				CanReadProperty(true);
				return _partnerId ;
			}
			set
			{
				CanWriteProperty(true);
				if(value  == null) value  = string.Empty;
				if (_partnerId !=  value )
				{
					_partnerId  =  value ;
					PropertyHasChanged();
				}
			}
		}
		 
		public string ManagerId
		{
			get
			{
				CanReadProperty(true);
				return _managerId ;
			}
			set
			{
				CanWriteProperty(true);
				if(value  == null) value  = string.Empty;
				if (_managerId !=  value )
				{
					_managerId  =  value ;
					PropertyHasChanged();
				}
			}
		}
		 
		public string OfficeId
		{
			get
			{
				CanReadProperty(true);
				return _officeId ;
			}
			set
			{
				CanWriteProperty(true);
				if(value  == null) value  = string.Empty;
				if (_officeId !=  value )
				{
					_officeId  =  value ;
					PropertyHasChanged();
				}
			}
		}

		public string DepartmentId
		{
			get
			{
				CanReadProperty(true);
				return _departmentId ;
			}
			set
			{
				CanWriteProperty(true);
				if(value  == null) value  = string.Empty;
				if (_departmentId !=  value )
				{
					_departmentId  =  value ;
					PropertyHasChanged();
				}
			}
		}

		public string ClientGroupId
		{
			get
			{
				CanReadProperty(true);
				return _clientGroupId ;
			}
			set
			{
				CanWriteProperty(true);
				if(value  == null) value  = string.Empty;
				if (_clientGroupId !=  value )
				{
					_clientGroupId  =  value ;
					PropertyHasChanged();
				}
			}
		}
		
		
		
		/// <summary>
		/// Alternative address block, independent of the main address; changing one never touches
		/// the other.
		/// </summary>
		public string AlternativeAddress1
		{
			get
			{
				CanReadProperty(true);
				return _alternativeAddress1;
			}
			set
			{
				CanWriteProperty(true);
				if(value == null) value = string.Empty;
				if (_alternativeAddress1 != value)
				{
					_alternativeAddress1 = value;
					PropertyHasChanged();
				}
			}
		}
		 
		public string AlternativeAddress2
		{
			get
			{
				CanReadProperty(true);
				return _alternativeAddress2;
			}
			set
			{
				CanWriteProperty(true);
				if(value == null) value = string.Empty;
				if (_alternativeAddress2 != value)
				{
					_alternativeAddress2 = value;
					PropertyHasChanged();
				}
			}
		}
		 
		public string AlternativeAddress3
		{
			get
			{
				CanReadProperty(true);
				return _alternativeAddress3;
			}
			set
			{
				CanWriteProperty(true);
				if(value == null) value = string.Empty;
				if (_alternativeAddress3 != value)
				{
					_alternativeAddress3 = value;
					PropertyHasChanged();
				}
			}
		}

		public string AlternativeCity
		{
			get
			{
				CanReadProperty(true);
				return _alternativeCity;
			}
			set
			{
				CanWriteProperty(true);
				if(value == null) value = string.Empty;
				if (_alternativeCity != value)
				{
					_alternativeCity = value;
					PropertyHasChanged();
				}
			}
		}
		 
		public string AlternativeProvince
		{
			get
			{
				CanReadProperty(true);
				return _alternativeProvince;
			}
			set
			{
				CanWriteProperty(true);
				if(value == null) value = string.Empty;
				if (_alternativeProvince != value)
				{
					_alternativeProvince = value;
					PropertyHasChanged();
				}
			}
		}
		 
		public string AlternativeCountry
		{
			get
			{
				CanReadProperty(true);
				return _alternativeCountry;
			}
			set
			{
				CanWriteProperty(true);
				if(value == null) value = string.Empty;
				if (_alternativeCountry != value)
				{
					_alternativeCountry = value;
					PropertyHasChanged();
				}
			}
		}
		
		public string AlternativePostalCode
		{
			get
			{
				CanReadProperty(true);
				return _alternativePostalCode;
			}
			set
			{
				CanWriteProperty(true);
				if(value == null) value = string.Empty;
				if (_alternativePostalCode != value)
				{
					_alternativePostalCode = value;
					PropertyHasChanged();
				}
			}
		}


        /// <summary>
        /// Year end kept as text and saved as given.
        /// </summary>
        public string YearEnd
        {
            get
            {
                CanReadProperty(true);
                return _yearEnd;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (_yearEnd != value)
                {
                    _yearEnd = value;
                    PropertyHasChanged();
                }
            }
        }


        /// <summary>
        /// Text flag saved as given; it and ClientGroupId are stored separately and nothing here
        /// keeps them consistent.
        /// </summary>
        public string IsClientGroup
        {
            get
            {
                CanReadProperty(true);
                return _isClientGroup;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (_isClientGroup != value)
                {
                    _isClientGroup = value;
                    PropertyHasChanged();
                }
            }
        }

		
				/// <summary>
				/// Forwards to the base value. It reflects the rules from AddBusinessRules, so a
				/// blank Name or one over 100 characters makes it false.
				/// </summary>
				public override bool IsValid 
				{
					get 
					{
						return base.IsValid; 
					}
				}
                /// <summary>
                /// Forwards to the base value; DataPortal_Update reads it to decide whether to
                /// write anything at all.
                /// </summary>
                public override bool IsDirty 
                {
                    get 
                    {
                        return base.IsDirty; 
                    }
                }


				/// <summary>
				/// CSLA's BusinessBase uses this value when comparing, hashing and printing
				/// instances, so it must be the database key. New unsaved instances all report 0.
				/// </summary>
				protected override object GetIdValue()
				{
					return _id;
				}
				
				protected override void AddBusinessRules()
				{
					// Name must not be empty. The second argument names the property, and the
					// third is the friendly name shown in the broken-rule message.
					ValidationRules.AddRule(CommonRules.StringRequired, "Name", "Client Name");
					// Caps Name at 100 characters; the derived ShortName is at most 10 of them.
					ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Name", "Client Name", 100));
				}
				
				protected override void AddAuthorizationRules()
				{
					// Rules are keyed by property name strings: the ProjectManager role is given
					// write access to the names LastName and FirstName. CanWriteProperty(true) in
					// each setter looks up the rules for the property it is called from.
					AuthorizationRules.AllowWrite("LastName", "ProjectManager");
					AuthorizationRules.AllowWrite("FirstName", "ProjectManager");
				}
				
                /// <summary>
                /// Each of these four checks returns true unconditionally, so as written the
                /// SecurityException branches in the factories and in Save do not fire. These
                /// methods are the one place to change to enable those checks.
                /// </summary>
                public static bool CanAddObject() 
                {
					return true;
                }
                public static bool CanGetObject() 
                {
					return true;
                }
                public static bool CanDeleteObject() 
                {
					return true;
                }
                public static bool CanEditObject() 
                {
					return true;
                }
				
				/// <summary>
				/// A private constructor forces creation through the factories and the data portal,
				/// which constructs the object itself.
				/// </summary>
				private ClientImport() 
				{ /* require use as factory or child methods */ }

				/// <summary>
				/// Checks add rights, then asks the data portal for a blank object. That call ends
				/// in DataPortal_Create, so the result is new and holds only the field defaults.
				/// </summary>
				public static ClientImport NewClientImport()
				{
					if (! CanAddObject())
						throw new SecurityException("User not authorized to add a client");
					return DataPortal.Create<ClientImport>();
				}
				
				/// <summary>
				/// Deletes by key without loading the object; the data portal passes the Criteria
				/// to DataPortal_Delete.
				/// </summary>
				public static void DeleteClientImport(int id)
				{
					if (! CanDeleteObject())
						throw new SecurityException("User not authorized to remove a client");
					DataPortal.Delete(new Criteria(id));
				}
				
				/// <summary>
				/// Checks view rights, then loads the record for the key through DataPortal_Fetch.
				/// </summary>
				public static ClientImport GetClientImport(int id)
				{
					if (! CanGetObject())
						throw new SecurityException("User not authorized to view a client");
					return DataPortal.Fetch<ClientImport>(new Criteria(id));
				}


				public override ClientImport Save()
				{
					// Each condition combines a state with a right, so an object that passes an
					// earlier test falls through to the later ones. For example, a deleted,
					// existing object with delete rights is still checked against edit rights in
					// the final branch.
					if (IsDeleted && ! CanDeleteObject())
						throw new SecurityException("User not authorized to remove a client");
					else if (IsNew && ! CanAddObject())
						throw new SecurityException("User not authorized to add a client");
					else if (! CanEditObject())
						throw new SecurityException("User not authorized to update a client");

					// base.Save validates the object and dispatches to DataPortal_DeleteSelf,
					// DataPortal_Insert or DataPortal_Update according to its state. It returns
					// the saved object, which callers should keep in place of this one.
					return base.Save(); 
				}


				/// <summary>
				/// Carries only the integer key to the data portal for Fetch and Delete.
				/// </summary>
				[Serializable()]
				private class Criteria
				{
					private int _id;
					public int Id  
					{ 
						get {return _id;} 
					}
					
					public Criteria(int id)
					{ _id = id; }

					
				}
				
				/// <summary>
				/// RunLocal keeps creation on the calling side with no database round trip. Nothing
				/// is loaded, so every field keeps its initial value and Id stays 0.
				/// </summary>
				[RunLocal()]
				private void DataPortal_Create(Criteria criteria)
				{
					// nothing to do
				}
				


				/// <summary>
				/// Runs the select procedure for the key and copies the columns of the first
				/// returned row into the fields. It writes the fields directly, so no write checks
				/// or change notifications happen while loading.
				/// </summary>
				private void DataPortal_Fetch(Criteria criteria)
				{
				    // Each data method opens its own connection from Database.SWConnection and
				    // disposes it when done; no connection is shared between calls.
				    using (SqlConnection cn = new SqlConnection(Database.SWConnection))
				    {
				        cn.Open();
				        using (SqlCommand cm = cn.CreateCommand())
				        {
				            cm.CommandType = CommandType.StoredProcedure;
				            cm.CommandText = "spSchedule_ClientImport_SelectByID";
				            cm.Parameters.AddWithValue("@id", criteria.Id);
				            using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
				            {
				                // Advances to the first row; every read below takes its value from
				                // it.
				                dr.Read();

				                // CSLA's SafeDataReader returns an empty string in place of a
				                // database null from GetString, which preserves the no-null rule
				                // of the string fields.
				                _id = dr.GetInt32("ClientID");
				                _code = dr.GetString("ClientIntegrationLink");
				                _name = dr.GetString("Name");
				                _shortName = dr.GetString("ShortName");
				                _address1 = dr.GetString("Address1");
				                _address2 = dr.GetString("Address2");
				                _address3 = dr.GetString("Address3");
				                _city = dr.GetString("City");
				                _province = dr.GetString("Province");
				                _country = dr.GetString("Country");
				                _postalCode = dr.GetString("PostalCode");
				                // Phone1 to Phone4 fill _phone, _fax, _phone3 and _mobile,
				                // mirroring the parameter order in DoInsertUpdate.
				                _phone = dr.GetString("Phone1");
				                _fax = dr.GetString("Phone2");
				                _phone3 = dr.GetString("Phone3");
				                _mobile = dr.GetString("Phone4");
				                _email = dr.GetString("Email");
				                _webSite = dr.GetString("WebSite");
				                _engagementTypeId = dr.GetString("EngagementTypeID");
				                _officeId = dr.GetString("OfficeID");
				                _departmentId = dr.GetString("DepartmentID");
				                _alternativeAddress1 = dr.GetString("AlternativeAddress1");
				                _alternativeAddress2 = dr.GetString("AlternativeAddress2");
				                _alternativeAddress3 = dr.GetString("AlternativeAddress3");
				                _alternativeCity = dr.GetString("AlternativeCity");
				                _alternativeProvince = dr.GetString("AlternativeProvince");
				                _alternativeCountry = dr.GetString("AlternativeCountry");
				                _alternativePostalCode = dr.GetString("AlternativePostalCode");

				                _contactPreName1 = dr.GetString("ContactPreName1");
				                _contactFirstName1 = dr.GetString("ContactFirstName1");
				                _contactLastName1 = dr.GetString("ContactLastName1");
				                _contactPostName1 = dr.GetString("ContactPostName1");
				                _contactTitle1 = dr.GetString("ContactTitle1");
				                _contactPreName2 = dr.GetString("ContactPreName2");
				                _contactFirstName2 = dr.GetString("ContactFirstName2");
				                _contactLastName2 = dr.GetString("ContactLastName2");
				                _contactPostName2 = dr.GetString("ContactPostName2");
                                _contactTitle2 = dr.GetString("ContactTitle2");
				                _contactPreName3 = dr.GetString("ContactPreName3");
				                _contactFirstName3 = dr.GetString("ContactFirstName3");
				                _contactLastName3 = dr.GetString("ContactLastName3");
				                _contactPostName3 = dr.GetString("ContactPostName3");
                                _contactTitle3 = dr.GetString("ContactTitle3");
				                _contactPreName4 = dr.GetString("ContactPreName4");
				                _contactFirstName4 = dr.GetString("ContactFirstName4");
				                _contactLastName4 = dr.GetString("ContactLastName4");
				                _contactPostName4 = dr.GetString("ContactPostName4");
                                _contactTitle4 = dr.GetString("ContactTitle4");

				                _yearEnd = dr.GetString("YearEnd");
				                
				                _managerId = dr.GetString("ManagerID");
				                _partnerId = dr.GetString("PartnerID");
                                _clientGroupId = dr.GetString("ClientGroupID");
                                _isClientGroup = dr.GetString("IsClientGroup");

				                // Copies 8 bytes of LastChanged into the existing buffer, starting
				                // at offset 0 in both source and target.
				                dr.GetBytes("LastChanged", 0, _timestamp, 0, 8);
				            }
				        }
				    }
				    
				}

				/// <summary>
				/// Manual transaction mode means the data portal opens no transaction around this
				/// method; the single procedure call runs on its own connection.
				/// </summary>
				[Transactional(TransactionalTypes.Manual)]
				protected override void DataPortal_Insert()
				{
				    using (SqlConnection cn = new SqlConnection(Database.SWConnection))
				    {
				        cn.Open();
				        using (SqlCommand cm = cn.CreateCommand())
				        {
				            cm.CommandText = "spSchedule_ClientImport_Insert";
				            cm.CommandType = CommandType.StoredProcedure;
				            // The key output parameter must be added before DoInsertUpdate,
				            // because that method executes the command.
				            SqlParameter p = new SqlParameter("@NewId", SqlDbType.Int);
				            p.Direction = ParameterDirection.Output;
				            cm.Parameters.Add(p);
				            DoInsertUpdate(cm);
				            // After execution, the generated key and the new row version come back
				            // through the output parameters.
				            _id = (int) cm.Parameters["@NewID"].Value;
				            _timestamp = (byte[]) cm.Parameters["@NewLastChanged"].Value;
				        }
				    }
				}

				[Transactional(TransactionalTypes.Manual)]
				protected override void DataPortal_Update()
				{
				    // A clean object makes no database call, and its fields and timestamp stay as
				    // they are.
				    if (IsDirty)
				    {
				        using (SqlConnection cn = new SqlConnection(Database.SWConnection))
				        {
				            cn.Open();
				            using (SqlCommand cm = cn.CreateCommand())
				            {
				                cm.CommandText = "spSchedule_ClientImport_Update";
				                cm.CommandType = CommandType.StoredProcedure;
				                // Update identifies the row by the key loaded in Fetch or returned
				                // by Insert.
				                cm.Parameters.AddWithValue("@ID", _id);
				                // Sends the row version this object last saw, whether it came from
				                // Fetch or from the previous save.
				                cm.Parameters.AddWithValue("@LastChanged", _timestamp);
				                DoInsertUpdate(cm);
				                // Replacing the timestamp after each update keeps the next call's
				                // @LastChanged in step with the row.
				                _timestamp = (byte[]) cm.Parameters["@NewLastChanged"].Value;
				            }
				        }
				    }
				}

				private void DoInsertUpdate(SqlCommand cm)
				{ 
				    // _code goes out under the ClientIntegrationLink name, matching the column
				    // Fetch reads it from.
				    cm.Parameters.AddWithValue("@ClientIntegrationLink", _code);
				    cm.Parameters.AddWithValue("@Name", _name);
				    cm.Parameters.AddWithValue("@ShortName", _shortName);
				    cm.Parameters.AddWithValue("@Address1", _address1);
				    cm.Parameters.AddWithValue("@Address2", _address2);
				    cm.Parameters.AddWithValue("@Address3", _address3);
				    cm.Parameters.AddWithValue("@City", _city);
				    cm.Parameters.AddWithValue("@Province", _province);
				    cm.Parameters.AddWithValue("@Country", _country);
				    cm.Parameters.AddWithValue("@PostalCode", _postalCode);
				    cm.Parameters.AddWithValue("@Phone1", _phone);
				    // _fax and _mobile go out as Phone2 and Phone4, mirroring Fetch.
				    cm.Parameters.AddWithValue("@Phone2", _fax);
				    cm.Parameters.AddWithValue("@Phone3", _phone3);
				    cm.Parameters.AddWithValue("@Phone4", _mobile);
				    cm.Parameters.AddWithValue("@EngagementTypeID", _engagementTypeId);
				    cm.Parameters.AddWithValue("@Email", _email);
				    cm.Parameters.AddWithValue("@WebSite", _webSite);
                    cm.Parameters.AddWithValue("@ContactPreName1", _contactPreName1);
                    cm.Parameters.AddWithValue("@ContactPreName2", _contactPreName2);
                    cm.Parameters.AddWithValue("@ContactPreName3", _contactPreName3);
                    cm.Parameters.AddWithValue("@ContactPreName4", _contactPreName4);
                    cm.Parameters.AddWithValue("@ContactFirstName1", _contactFirstName1);
                    cm.Parameters.AddWithValue("@ContactFirstName2", _contactFirstName2);
                    cm.Parameters.AddWithValue("@ContactFirstName3", _contactFirstName3);
                    cm.Parameters.AddWithValue("@ContactFirstName4", _contactFirstName4);
                    cm.Parameters.AddWithValue("@ContactLastName1", _contactLastName1);
                    cm.Parameters.AddWithValue("@ContactLastName2", _contactLastName2);
                    cm.Parameters.AddWithValue("@ContactLastName3", _contactLastName3);
                    cm.Parameters.AddWithValue("@ContactLastName4", _contactLastName4);
                    cm.Parameters.AddWithValue("@ContactPostName1", _contactPostName1);
                    cm.Parameters.AddWithValue("@ContactPostName2", _contactPostName2);
                    cm.Parameters.AddWithValue("@ContactPostName3", _contactPostName3);
                    cm.Parameters.AddWithValue("@ContactPostName4", _contactPostName4);
                    cm.Parameters.AddWithValue("@ContactTitle1", _contactTitle1);
                    cm.Parameters.AddWithValue("@ContactTitle2", _contactTitle2);
                    cm.Parameters.AddWithValue("@ContactTitle3", _contactTitle3);
                    cm.Parameters.AddWithValue("@ContactTitle4", _contactTitle4);
				    cm.Parameters.AddWithValue("@PartnerID", _partnerId);
				    cm.Parameters.AddWithValue("@ManagerID", _managerId);
				    cm.Parameters.AddWithValue("@OfficeID", _officeId);
				    cm.Parameters.AddWithValue("@DepartmentID", _departmentId);
				    cm.Parameters.AddWithValue("@ClientGroupID", _clientGroupId);
				    cm.Parameters.AddWithValue("@AlternativeAddress1", _alternativeAddress1);
				    cm.Parameters.AddWithValue("@AlternativeAddress2", _alternativeAddress2);
				    cm.Parameters.AddWithValue("@AlternativeAddress3", _alternativeAddress3);
				    cm.Parameters.AddWithValue("@AlternativeCity", _alternativeCity);
				    cm.Parameters.AddWithValue("@AlternativeProvince", _alternativeProvince);
				    cm.Parameters.AddWithValue("@AlternativeCountry", _alternativeCountry);
				    cm.Parameters.AddWithValue("@AlternativePostalCode", _alternativePostalCode);

				    cm.Parameters.AddWithValue("@YearEnd", _yearEnd);
                    cm.Parameters.AddWithValue("@IsClientGroup", _isClientGroup);

				    // Output parameter that carries the row version after the write; both Insert
				    // and Update read it once this method returns.
				    SqlParameter p = new SqlParameter("@NewLastChanged", SqlDbType.Timestamp);
				    p.Direction = ParameterDirection.Output;
				    cm.Parameters.Add(p);
				    cm.ExecuteNonQuery();
				}

				[Transactional(TransactionalTypes.Manual)]
				protected override void DataPortal_DeleteSelf()
				{
					// Reuses the delete-by-key path with this object's own key.
					DataPortal_Delete(new Criteria(_id));
				}
				
				[Transactional(TransactionalTypes.Manual)]
				private void DataPortal_Delete(Criteria criteria)
				{
				    using (SqlConnection cn = new SqlConnection(Database.SWConnection))
				    {
				        cn.Open();
				        using (SqlCommand cm = cn.CreateCommand())
				        {
				            cm.CommandType = CommandType.StoredProcedure;
				            // The delete is done entirely inside the procedure, keyed by the
				            // Criteria id.
				            cm.CommandText = "deleteClientImport";
				            cm.Parameters.AddWithValue("@id", criteria.Id);
				            cm.ExecuteNonQuery();
				        }
				    }
				}
				

				/// <summary>
				/// Takes a string id, whereas fetch and delete take an int; the string is passed
				/// unchanged to the procedure.
				/// </summary>
				public static bool Exists(string id)
				{
					ExistsCommand existsCommand =
					    DataPortal.Execute<ExistsCommand>(new ExistsCommand(id));
					return existsCommand.Exists;
				}
	
				
				/// <summary>
				/// Command object that runs on the data portal side and carries its answer back in
				/// _exists.
				/// </summary>
				[Serializable()]
				private class ExistsCommand : CommandBase
				{
				    private string _id;
				    private bool _exists;
				    public bool Exists
				    {
				        get { return _exists; }
				    }
				
				    /// <summary>
				    /// Stores the id for DataPortal_Execute; _exists stays false until execution
				    /// sets it.
				    /// </summary>
				    public ExistsCommand(string id)
				    {
				        _id = id;
				    }
				
				    protected override void DataPortal_Execute()
				    {
				        using (SqlConnection cn = new SqlConnection(Database.SWConnection))
				        {
				            cn.Open();
				            using (SqlCommand cm = cn.CreateCommand())
				            {
				                cm.CommandType = CommandType.StoredProcedure;
				                cm.CommandText = "existsClientImport";
				                cm.Parameters.AddWithValue("@id", _id);
				                // ExecuteScalar takes the first column of the first row, and the
				                // cast expects an int count. Any count above zero means the record
				                // exists, so 0 gives false and 3 gives true.
				                int count = (int) cm.ExecuteScalar();
				                _exists = (count > 0);
				            }
				        }
				    }
				}
				
	}
	
	
} 
