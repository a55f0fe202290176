// Stand-in for the report viewer's local report (Microsoft.Reporting.WinForms), written from EltaRia.WindowsUI's
// ReportControl and ReportForm: a report definition (.rdlc) read from a file or an embedded resource,
// and the data sources handed to its data sets by name. Of the definition only the title (the
// report's Description) and each data set's name and fields are read.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Xml.Linq;

namespace Microsoft.Reporting.WinForms
{
    /// <summary>The data of one data set of a report: a list, or a single object.</summary>
    public class ReportDataSource
    {
        public ReportDataSource(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; set; }

        public object Value { get; set; }
    }

    /// <summary>The data sources of a <see cref="LocalReport"/>.</summary>
    public class ReportDataSourceCollection : Collection<ReportDataSource>
    {
        /// <summary>The source handed to the named data set, or null.</summary>
        public ReportDataSource this[string name]
        {
            get { return this.FirstOrDefault(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase)); }
        }
    }

    /// <summary>A report definition processed here, with its data sources.</summary>
    public class LocalReport
    {
        private string _reportPath;
        private string _reportEmbeddedResource;
        private Assembly _resourceAssembly;
        private readonly ReportDataSourceCollection _dataSources = new ReportDataSourceCollection();

        /// <summary>The path of the report definition file.</summary>
        public string ReportPath
        {
            get { return _reportPath; }
            set { _reportPath = value; _reportEmbeddedResource = null; }
        }

        /// <summary>The name of the report definition embedded in the assembly that sets it.</summary>
        public string ReportEmbeddedResource
        {
            get { return _reportEmbeddedResource; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _reportEmbeddedResource = value;
                _resourceAssembly = Assembly.GetCallingAssembly();
                _reportPath = null;
            }
        }

        public ReportDataSourceCollection DataSources
        {
            get { return _dataSources; }
        }

        /// <summary>The names of the report's data sets, in the order the definition gives them.</summary>
        public IList<string> GetDataSourceNames()
        {
            return Load().Descendants().Where(e => e.Name.LocalName == "DataSet")
                .Select(e => (string)e.Attribute("Name")).ToList();
        }

        /// <summary>The report's title: its Description, else the file name of its definition.</summary>
        internal string Title
        {
            get
            {
                XElement description = Load().Root.Elements().FirstOrDefault(e => e.Name.LocalName == "Description");
                if (description != null) return description.Value;
                return Path.GetFileNameWithoutExtension(_reportPath ?? _reportEmbeddedResource);
            }
        }

        /// <summary>Each data set's name with its fields: the field's name and the data member it reads.</summary>
        internal IEnumerable<KeyValuePair<string, IList<KeyValuePair<string, string>>>> DataSets
        {
            get
            {
                foreach (XElement dataSet in Load().Descendants().Where(e => e.Name.LocalName == "DataSet"))
                {
                    IList<KeyValuePair<string, string>> fields = dataSet.Descendants()
                        .Where(e => e.Name.LocalName == "Field")
                        .Select(f => new KeyValuePair<string, string>((string)f.Attribute("Name"),
                            f.Elements().Where(e => e.Name.LocalName == "DataField").Select(e => e.Value).FirstOrDefault()
                            ?? (string)f.Attribute("Name")))
                        .ToList();
                    yield return new KeyValuePair<string, IList<KeyValuePair<string, string>>>((string)dataSet.Attribute("Name"), fields);
                }
            }
        }

        private XDocument Load()
        {
            if (_reportPath != null)
                return XDocument.Load(_reportPath);
            if (_reportEmbeddedResource != null)
            {
                Stream stream = _resourceAssembly.GetManifestResourceStream(_reportEmbeddedResource);
                if (stream == null)
                    throw new FileNotFoundException("The report definition is not embedded.", _reportEmbeddedResource);
                using (stream)
                    return XDocument.Load(stream);
            }
            throw new InvalidOperationException("No report definition is set.");
        }
    }
}
