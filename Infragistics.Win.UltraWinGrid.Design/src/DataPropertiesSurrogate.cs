/*
 * Stands in for a designed component in a property grid, exposing DataSource and DataMember values
 * that are held only in its own fields. Editing DataMember borrows the designed component's own
 * DataMember editor, or falls back to the framework's DataMemberListEditor loaded by name. The
 * editor runs with a wrapping context whose Container comes from the designed component's site
 * while everything else is forwarded. The nested converter makes the grid show DataSource before
 * DataMember. None of the code shown copies these values back to the designed component.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.Reflection;

namespace Infragistics.Win.UltraWinGrid.Design
{
    /// <summary>
    /// Routes property lookup through the nested converter, which fixes the display order of the
    /// two properties.
    /// </summary>
    [TypeConverter( typeof( DataPropertiesSurrogate.DataPropertiesSurrogateConverter ) )]
    internal class DataPropertiesSurrogate : Component
    {
        #region Member Variables

        private object dataSource = null;
        private string dataMember = string.Empty;
        /// <summary>
        /// Source of the DataMember editor and of the container handed to that editor; it is not
        /// changed here.
        /// </summary>
        private IComponent	componentBeingDesigned;

        #endregion Member Variables

        #region Constructor

        internal DataPropertiesSurrogate( IComponent componentBeingDesigned )
        {
            this.componentBeingDesigned = componentBeingDesigned;
        }

        #endregion Constructor

        #region Properties

        /// <summary>
        /// RefreshProperties.All makes the grid requery every property after a change, so both rows
        /// show current values.
        /// </summary>
        [Editor( typeof( DataMemberUITypeEditor ), typeof( UITypeEditor ) )]
        [RefreshProperties( RefreshProperties.All )]
        public string DataMember
        {
            get
            {
                return this.dataMember;
            }
            set
            {
                this.dataMember = value;
            }
        }

        [RefreshProperties( RefreshProperties.All )]
        [TypeConverter( "System.Windows.Forms.Design.DataSourceConverter, System.Design" )]
        public object DataSource
        {
            get
            {
                return this.dataSource;
            }
            set
            {
                this.dataSource = value;
            }
        }

        #endregion Properties

        #region DataMemberUITypeEditor Class

        /// <summary>
        /// Summary description for DataMemberUITypeEditor.
        /// </summary>
        internal class DataMemberUITypeEditor : UITypeEditor
        {
            public override UITypeEditorEditStyle GetEditStyle( ITypeDescriptorContext context )
            {
                return UITypeEditorEditStyle.DropDown;
            }

            public override object EditValue( ITypeDescriptorContext context, IServiceProvider provider, object value )
            {
                // Any instance other than a surrogate, or a null context, gets its value back
                // unchanged.
                if ( null != context && context.Instance is DataPropertiesSurrogate )
                {
                    DataPropertiesSurrogate surrogate = context.Instance as DataPropertiesSurrogate;
                    CustomTypeDescriptorContext ctdc = new CustomTypeDescriptorContext( context, surrogate.componentBeingDesigned );

                    UITypeEditor editor = null;
                    // The editor declared on the designed component's DataMember property is
                    // preferred, so the drop-down matches that component's own behaviour.
                    PropertyDescriptor dataMemberProperty = TypeDescriptor.GetProperties( surrogate.componentBeingDesigned )[ "DataMember" ];
                    if ( null != dataMemberProperty )
                        editor = dataMemberProperty.GetEditor( typeof( UITypeEditor ) ) as UITypeEditor;

                    if ( null == editor )
                    {
                        // Fallback: IsNotPublic is passed as the nonPublic flag, so Activator can
                        // call a constructor that is not public.
                        Type editorType = Type.GetType( "System.Windows.Forms.Design.DataMemberListEditor, System.Design" );
                        if ( null != editorType )
                            editor = Activator.CreateInstance( editorType, editorType.IsNotPublic ) as UITypeEditor;
                    }

                    if ( null != editor )
                        return editor.EditValue( ctdc, provider, value );
                }

                // Reached when no editor can be found, which leaves the value as it was.
                return value;
            }
        }
        #endregion DataMemberUITypeEditor Class

        #region CustomTypeDescriptorContext Class

        // Type descriptor context used when editing the DataMember of the surrogate.
        // It forwards to the base context but takes the Container from the component
        // being designed.
        // 
        internal class CustomTypeDescriptorContext : ITypeDescriptorContext
        {
            #region Private Vars

            private ITypeDescriptorContext baseContext;
            private IComponent designComponent;

            #endregion // Private Vars

            #region Constructor
            
            internal CustomTypeDescriptorContext( ITypeDescriptorContext baseContext, IComponent designComponent )
            {
                this.baseContext = baseContext;
                this.designComponent = designComponent;
            }

            #endregion // Constructor

            #region ITypeDescriptorContext Implementation

            public void OnComponentChanged( )
            {
                // Without a base context, changes are reported as not allowed.
                if ( null == this.baseContext )
                    return;

                this.baseContext.OnComponentChanged( );
            }

            public bool OnComponentChanging( )
            {
                if ( null == this.baseContext )
                    return false;

                return this.baseContext.OnComponentChanging( );
            }

            public IContainer Container
            {
                get
                {
                    // The only member that ignores the base context; it returns null when the
                    // designed component is not sited.
                    return null != this.designComponent.Site ? this.designComponent.Site.Container : null;
                }
            }

            public object Instance
            {
                get
                {
                    // Still the surrogate, so edited values land on it rather than on the designed
                    // component.
                    return null != this.baseContext ? this.baseContext.Instance : null;
                }
            }

            public PropertyDescriptor PropertyDescriptor
            {
                get
                {
                    return null != this.baseContext ? this.baseContext.PropertyDescriptor : null;
                }
            }

            #endregion // ITypeDescriptorContext Implementation

            #region IServiceProvider Implementation
            
            public object GetService( Type serviceType )
            {
                // Services come from the grid's context, not from the designed component's site.
                return null != this.baseContext ? this.baseContext.GetService( serviceType ) : null;
            }
            
            #endregion // IServiceProvider Implementation
        }

        #endregion // CustomTypeDescriptorContext Class

        #region DataPropertiesSurrogateConverter Class

        /// <summary>
        /// Summary description for DataPropertiesSurrogateConverter.
        /// </summary>
        internal class DataPropertiesSurrogateConverter : TypeConverter
        {
            public override bool GetPropertiesSupported( ITypeDescriptorContext context )
            {
                // Returning true makes the grid call GetProperties to get the property list.
                return true;
            }

            public override PropertyDescriptorCollection GetProperties( ITypeDescriptorContext context, object value, Attribute[] attributes )
            {
                // Sort puts the named properties first in the order given, and any others follow
                // in alphabetical order.
                PropertyDescriptorCollection properties = TypeDescriptor.GetProperties( typeof( DataPropertiesSurrogate ), attributes );

                // List DataSource before DataMember.
                // 
                return properties.Sort( new String[ ] { "DataSource", "DataMember" } );
            }
        }
        #endregion // DataPropertiesSurrogateConverter Class
    }
}
