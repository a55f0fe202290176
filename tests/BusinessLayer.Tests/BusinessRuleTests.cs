/*
 * Tests business rules that need no database: the validation of new Client and Resource objects,
 * edit levels with cancel and apply, a removed row kept in an admin list, SmartDate parsing and
 * ordering, the WHERE clause the query handler builds, and read-only lists. Objects come from the
 * data portal's create or from non-public constructors called by reflection.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using EltaRia.BusinessLayer;
using Csla;
using Csla.Validation;
using Xunit;

namespace BusinessLayer.Tests
{
    // Business rules that need no database. New objects come from the data portal's create, the path
    // that the NewClient and NewResource factories take once their role checks pass.
    public class BusinessRuleTests
    {
        [Fact]
        public void NewClientAndResource_AreInvalidUntilRequiredFieldsAreFilled_AndSayWhich()
        {
            Client client = DataPortal.Create<Client>();
            Assert.False(client.IsValid);
            // The broken rules text puts each rule on its own line, so splitting on
            // Environment.NewLine gives one entry per rule, in the order Code, Client Name, Email.
            Assert.Equal(new[] { "Code required", "Client Name required", "Email required" },
                client.BrokenRulesCollection.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.None));

            client.Code = "C1";
            client.Name = "Acme";
            client.Email = "info@acme.test";
            Assert.True(client.IsValid);

            client.Name = null;
            Assert.False(client.IsValid);
            Assert.Equal("Client Name required", Assert.Single(client.BrokenRulesCollection).Description);

            Resource resource = DataPortal.Create<Resource>();
            resource.Code = "R1";
            resource.LastName = "Smith";
            // Code and LastName are set and FirstName is left empty, so exactly one rule is
            // broken.
            BrokenRule broken = Assert.Single(resource.BrokenRulesCollection);
            Assert.Equal("FirstName", broken.Property);
            Assert.Equal("First Name required", broken.Description);
        }

        [Fact]
        public void ClientEdit_CancelRestoresValuesAndRules_ApplyKeepsThem()
        {
            Client client = DataPortal.Create<Client>();
            client.Code = "C1";
            client.Name = "Acme";
            client.Email = "info@acme.test";

            client.BeginEdit();
            client.Name = "";
            Assert.False(client.IsValid);
            client.CancelEdit();
            Assert.Equal("Acme", client.Name);
            Assert.True(client.IsValid);

            client.BeginEdit();
            // The clone is a separate object, so the name change and ApplyEdit on the copy leave
            // the original at "Acme".
            Client copy = client.Clone();
            copy.Name = "Acme Holdings";
            copy.ApplyEdit();
            Assert.Equal("Acme Holdings", copy.Name);
            Assert.Equal("Acme", client.Name);
        }

        [Fact]
        public void AdminList_RemovedRowIsKeptForTheSave_AndCancelEditBringsItBack()
        {
            // Passing true lets Activator call the non-public constructor, so the list is built
            // without a fetch.
            var groups = (EltaRia.BusinessLayer.Admin.ClientGroups)Activator.CreateInstance(typeof(EltaRia.BusinessLayer.Admin.ClientGroups), true);
            var group = (EltaRia.BusinessLayer.Admin.ClientGroup)groups.AddNew();
            Assert.True(groups.IsDirty);

            groups.BeginEdit();
            // Removing a row under an open edit level marks it deleted and keeps it in the deleted
            // list, so a save could still delete it.
            groups.Remove(group);
            Assert.Empty(groups);
            Assert.True(group.IsDeleted);
            Assert.True(groups.ContainsDeleted(group));

            // CancelEdit undoes the removal: the row returns to the list and leaves the deleted
            // list.
            groups.CancelEdit();
            Assert.Same(group, Assert.Single(groups));
            Assert.False(group.IsDeleted);
            Assert.False(groups.ContainsDeleted(group));
        }

        [Fact]
        public void SmartDate_ReadsText_ComparesWithEmptyAsEarliestOrLatest()
        {
            CultureInfo saved = Thread.CurrentThread.CurrentCulture;
            // SmartDate reads text through the current culture, and the invariant culture reads
            // "03/01/2024" month first, as 1 March.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                var start = new SmartDate("03/01/2024");
                var end = new SmartDate("03/15/2024");
                Assert.Equal(new DateTime(2024, 3, 1), start.Date);
                Assert.Equal("03/01/2024", start.Text);
                Assert.True(start < end);
                Assert.True(start == "03/01/2024");

                var empty = new SmartDate("");
                Assert.True(empty.IsEmpty);
                Assert.Equal(string.Empty, empty.Text);
                Assert.Equal(DBNull.Value, empty.DBValue);
                // An empty SmartDate made from text sorts before any date, while new
                // SmartDate(false) is also empty but sorts after every date.
                Assert.True(empty < start);
                Assert.True(new SmartDate(false) > end);

                Assert.Throws<ArgumentException>(() => new SmartDate("not a date"));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = saved;
            }
        }

        [Fact]
        public void QueryHandler_BuildsWhereClauseFromTheSearchCriteria()
        {
            // SearchCriteria is a non-public nested type, so it is reached and built by
            // reflection.
            Type criteriaType = typeof(ProjectSearchList).GetNestedType("SearchCriteria", System.Reflection.BindingFlags.NonPublic);

            object all = Activator.CreateInstance(criteriaType, "O'Neil", "12", "2024-01-01, 2024-01-31");
            // The apostrophe in O'Neil is doubled, and the date text splits at its comma into the
            // two ends of a Between.
            Assert.Equal("Select * from vProjects WHERE ProjectName Like '%O''Neil%' And ClientId In ('12') And PreferredStart Between '2024-01-01' And '2024-01-31'",
                EltaRia.BusinessLayer.QueryHandler.QueryHandler.NewQueryHandler("vProjects").BuildQuery(all));

            object clientOnly = Activator.CreateInstance(criteriaType, "", "12", "");
            // Empty criteria add no condition, so only the client id is left.
            Assert.Equal("Select * from vProjects WHERE ClientId In ('12')",
                EltaRia.BusinessLayer.QueryHandler.QueryHandler.NewQueryHandler("vProjects").BuildQuery(clientOnly));
        }

        [Fact]
        public void ReadOnlyLists_RefuseChanges()
        {
            var list = (ClientList)Activator.CreateInstance(typeof(ClientList), true);
            Assert.True(list.IsReadOnly);
            // The cast reaches IList<ClientInfo>.Add, which the read-only list refuses even for a
            // null item.
            Assert.Throws<NotSupportedException>(() => ((IList<ClientInfo>)list).Add(null));

            var names = (ClientGroupList)Activator.CreateInstance(typeof(ClientGroupList), true);
            Assert.Throws<NotSupportedException>(() => names.Add(new NameValueListBase<int, string>.NameValuePair(1, "Group")));
        }
    }
}
