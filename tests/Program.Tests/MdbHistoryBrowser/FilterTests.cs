/*
 * Builds MdbHistoryBrowser filter trees through the same node commands the UI uses. It then checks
 * the WHERE text and parameters that the root's GetFilter returns, that a tree saved with
 * DataContractSerializer reads back to the same filter, and that the paged result list keeps
 * loading after one page read fails. Root, Group and Add grow the tree, and Field, Property and
 * Attribute build the menu item a node's FieldCommand is given. Sql and Parameters turn a
 * PhHistoryFilter into strings that can be compared exactly. Every test shares the one static
 * provider.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;
using Solrovan;
using MdbHistoryBrowser.Models;
using MdbHistoryBrowser.ViewModels;
using MdbHistoryBrowser.ViewModels.Filters;
using MdbHistoryBrowser.ViewModels.WrapperCollection;
using WrapperCollection;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// The filter tree of MdbHistoryBrowser as its commands build it: conditions are made by a
    /// node's FieldCommand from the menu item picked, and the root's GetFilter is the WHERE
    /// fragment that the result list is read with. No SQL Server is here, so the provider's own
    /// queries fail and are logged, as with a server that is down.
    /// </summary>
    public class MdbHistoryFilterTests
    {
        /// <summary>
        /// Connect Timeout is in seconds, so each failed connection attempt gives up after about
        /// one second.
        /// </summary>
        private static readonly PhHistoryProvider Provider = new PhHistoryProvider("Data Source=localhost,1;Connect Timeout=1");

        private static FilterTreeNode Root()
        {
            return new FilterTreeNode(null, Provider, new CombinerFilter<PH_HISTORY>(CombinerFilterEnum.And, false, null), "Group", false);
        }

        private static FilterTreeNode Group(FilterTreeNode parent, CombinerFilterEnum combiner)
        {
            FilterTreeNode group = new FilterTreeNode(null, Provider, new CombinerFilter<PH_HISTORY>(combiner, true, null), "Group", true);
            parent.Children.Add(group);
            return group;
        }

        /// <summary>
        /// A new condition below parent, made from the menu item as AddCommand does.
        /// </summary>
        private static TFilter Add<TFilter>(FilterTreeNode parent, Func<FilterTreeNode, MenuItemSelf<Type>> menuItem)
        {
            // An empty node, with no field chosen yet.
            FilterTreeNode child = new FilterTreeNode(null, Provider, true);
            parent.Children.Add(child);
            child.FieldCommand.Execute(menuItem(child));
            // IsAssignableFrom checks the type of the condition that was made and returns it
            // typed, so callers can set its values.
            return Assert.IsAssignableFrom<TFilter>(child.FilterAction);
        }

        private static MenuItemSelf<Type> Field(FilterTreeNode node, string name, Type type)
        {
            // Passes the column's CLR type; the tests expect int to give an IntFilter, string a
            // TextFilterWithData, byte on OP_Code a ComboboxFilter4Action and DateTime a
            // DateFilter.
            return new PropertyMenuItemSelf<Type>(name, name, 0, node.FieldCommand, type);
        }

        private static MenuItemSelf<Type> Property(FilterTreeNode node, FilteredProperties property)
        {
            return new EnumMenuItemSelf<Type, FilteredProperties>(property.ToString(), property, node.FieldCommand, typeof(FilteredProperties));
        }

        private static MenuItemSelf<Type> Attribute(FilterTreeNode node, string name, FilteredAttributes kind)
        {
            return new EnumMenuItemSelf<Type, FilteredAttributes>(name, kind, node.FieldCommand, typeof(FilteredAttributes));
        }

        private static string Sql(PhHistoryFilter filter)
        {
            // Collapses whitespace runs to one space, so the expected SQL doesn't depend on the
            // line breaks and indentation of the generated text.
            return Regex.Replace(filter.StringBuilder.ToString(), @"\s+", " ").Trim();
        }

        private static string Parameters(PhHistoryFilter filter)
        {
            // Sorts the names and prints the values with the invariant culture, so the expected
            // string doesn't depend on the order the parameters were added in or on the machine's
            // locale.
            return string.Join("; ", filter.DynamicParameters.ParameterNames.OrderBy(n => n)
                .Select(n => n + "=" + Convert.ToString(filter.DynamicParameters.Get<object>(n), System.Globalization.CultureInfo.InvariantCulture)));
        }

        [Fact]
        public void ColumnConditionsJoinByAndOr()
        {
            FilterTreeNode root = Root();
            // Each parameter is named after its column and the path of child indices from the
            // root, each index followed by an underscore: this condition is child 0 of the root,
            // so it becomes @PH_ID_0_.
            Add<IntFilter<PH_HISTORY>>(root, n => Field(n, "PH_ID", typeof(int))).Value = 42;
            FilterTreeNode or = Group(root, CombinerFilterEnum.Or);
            // The default text match is a LIKE with ESCAPE '~': the expected value wraps the text
            // in % and puts ~ before each %, _ and ~ in it, so 50%_~off becomes %50~%~_~~off%.
            Add<TextFilterWithData<PH_HISTORY>>(or, n => Field(n, "UserName", typeof(string))).Text = "50%_~off";
            // OP_Code is a byte column, so the chosen action is expected as a byte parameter,
            // which the last assertion checks.
            Add<ComboboxFilter4Action>(or, n => Field(n, "OP_Code", typeof(byte))).SelectedValue = PH_HISTORY_ACTION.ph_deleted;
            DateFilter<PH_HISTORY> date = Add<DateFilter<PH_HISTORY>>(or, n => Field(n, "ModifyDate", typeof(DateTime)));
            // Between gives one condition with two parameters, named by the path plus _begin and
            // _end.
            date.SelectedItem = date.Items.Single(i => i.Value == DataFilterEnum.Between);
            date.Begin = new DateTime(2024, 1, 1);
            date.End = new DateTime(2024, 2, 1);

            PhHistoryFilter filter = root.GetFilter();

            Assert.Equal("(PH_ID = @PH_ID_0_) AND (((UserName LIKE @UserName_1_0_ ESCAPE '~') OR (OP_Code = @OP_Code_1_1_)) OR (ModifyDate BETWEEN @ModifyDate_1_2__begin AND @ModifyDate_1_2__end))", Sql(filter));
            Assert.Equal("ModifyDate_1_2__begin=01/01/2024 00:00:00; ModifyDate_1_2__end=02/01/2024 00:00:00; OP_Code_1_1_=254; PH_ID_0_=42; UserName_1_0_=%50~%~_~~off%", Parameters(filter));
            Assert.IsType<byte>(filter.DynamicParameters.Get<object>("OP_Code_1_1_"));
        }

        [Fact]
        public void ConditionsOfAGroupOfElevenGetTheirOwnParameters()
        {
            FilterTreeNode root = Root();
            root.Children.Add(new FilterTreeNode(null, Provider, true));
            Add<IntFilter<PH_HISTORY>>(Group(root, CombinerFilterEnum.Or), n => Field(n, "PH_ID", typeof(int))).Value = 1;
            // An empty node adds no condition but still takes a child index, so the condition
            // added after the loop is child 10.
            for (int i = 2; i < 10; i++)
                root.Children.Add(new FilterTreeNode(null, Provider, true));
            // The underscore after each index keeps the names apart: child 1's child 0 is
            // PH_ID_1_0_ and child 10 is PH_ID_10_, where bare digits would both read PH_ID_10.
            Add<IntFilter<PH_HISTORY>>(root, n => Field(n, "PH_ID", typeof(int))).Value = 10;

            // Child 1's child 0 and child 10, on one column.
            Assert.Equal("PH_ID_1_0_=1; PH_ID_10_=10", Parameters(root.GetFilter()));
        }

        [Fact]
        public void PropertyAndAttributeConditionsLookAtTheRowsOfTheSameChange()
        {
            FilterTreeNode root = Root();
            TextFilterBase<PH_HISTORY> fileName = Add<TextFilterBase<PH_HISTORY>>(root, n => Property(n, FilteredProperties.FileName));
            // EndsWith puts % only in front of the text, so .wav becomes %.wav.
            fileName.SelectedItem = fileName.Items.Single(i => i.Value == TextFilterEnum.EndsWith);
            fileName.Text = ".wav";
            Add<ComboBoxFilter<PH_HISTORY, MediaType>>(root, n => Property(n, FilteredProperties.Type)).SelectedValue = MediaType.Music;
            // A name/value condition holds its own name and value nodes; their parameters take the
            // child's index followed by their own, without a trailing underscore, as in Name_2_0
            // and Value_2_1.
            NameValueFilter nameValue = Add<NameValueFilter>(root, n => Property(n, FilteredProperties.NameValue));
            ((ComboBoxFilterBase<PH_HISTORY>)nameValue.NameNode.FilterAction).SelectedValue = "Artist";
            ((TextFilterBase<PH_HISTORY>)nameValue.ValueNode.FilterAction).Text = "Abba";
            // The attribute name is written into the SQL as a literal with each quote doubled, as
            // the expected 'Rock''n''Roll' shows, while the searched text goes in a parameter.
            Add<TextFilterWithData<PH_HISTORY>>(root, n => Attribute(n, "Rock'n'Roll", FilteredAttributes.String)).Text = "yes";
            NullableIntFilter<PH_HISTORY> integer = Add<NullableIntFilter<PH_HISTORY>>(root, n => Attribute(n, "Integer", FilteredAttributes.Integer));
            // Not on this nullable value is expected also to match rows whose AttrVal_ID is NULL.
            integer.SelectedItem = integer.Items.Single(i => i.Value == IntFilterEnum.Not);
            integer.Value = 7;

            PhHistoryFilter filter = root.GetFilter();

            // Each property and attribute condition is an EXISTS over PH_HISTORY rows with the
            // same GroupID as the filtered row, so conditions on different properties can be met
            // by different rows of one change.
            const string sameChange = "EXISTS (SELECT 1 FROM PH_HISTORY AS ph WHERE PH_HISTORY.GroupID = ph.GroupID AND ";
            Assert.Equal(
                "((((" + sameChange + "ph.Name = 'FileName' AND (Value LIKE @Value_0_ ESCAPE '~'))) AND (" +
                sameChange + "ph.Name = 'Type' AND (Value = @Value_1_)))) AND (" +
                sameChange + "((Name = @Name_2_0) AND (Value LIKE @Value_2_1 ESCAPE '~'))))) AND (" +
                " EXISTS ( SELECT 1 FROM PH_HISTORY AS ph WHERE PH_HISTORY.GroupID = ph.GroupID AND ph.AttrVal_ID IS NOT NULL AND EXISTS ( SELECT 1 FROM ATTRIBS AS A INNER JOIN ATTRIB_VALS AS AV_3_ ON A.id = AV_3_.attr_id WHERE A.Name = 'Rock''n''Roll' AND (AV_3_.Name LIKE @Name_3_ ESCAPE '~') AND AV_3_.id = ph.AttrVal_ID)))) AND (" +
                sameChange + "((AttrVal_ID <> @AttrVal_ID_4_ OR AttrVal_ID IS NULL))))",
                Sql(filter));
            Assert.Equal("AttrVal_ID_4_=7; Name_2_0=Artist; Name_3_=%yes%; Value_0_=%.wav; Value_1_=3; Value_2_1=%Abba%", Parameters(filter));
        }

        [Fact]
        public void ChoosingGroupMakesTheNodeAGroup()
        {
            FilterTreeNode root = Root();
            FilterTreeNode node = new FilterTreeNode(null, Provider, true);
            root.Children.Add(node);
            node.FieldCommand.Execute(Field(node, "PH_ID", typeof(int)));

            // Picking the Group item replaces the node's column condition with a combiner; the new
            // group has no conditions, and the root's filter is then expected to be null.
            node.FieldCommand.Execute(new MenuItemSelf<Type>("Group", node.FieldCommand, typeof(CombinerFilter<PH_HISTORY>)));

            Assert.IsType<CombinerFilter<PH_HISTORY>>(node.FilterAction);
            Assert.Null(root.GetFilter());
        }

        [Fact]
        public void ChangingTheRootGroupsCombinerMarksTheTreeChanged()
        {
            FilterTreeNode root = Root();
            CombinerFilter<PH_HISTORY> combiner = (CombinerFilter<PH_HISTORY>)root.FilterAction;
            combiner.SelectedItem = combiner.Items.Single(i => i.Value == CombinerFilterEnum.Or);

            Assert.Equal(global::Solrovan.Practices.Prism.Extender.ICSharpCodeTreeView.NodeState.NoChange, root.State);
        }

        [Fact]
        public void SavedFilterLoadsBackWithTheSameConditions()
        {
            FilterTreeNode root = Root();
            Add<IntFilter<PH_HISTORY>>(root, n => Field(n, "PH_ID", typeof(int))).Value = 42;
            FilterTreeNode or = Group(root, CombinerFilterEnum.Or);
            DateFilter<PH_HISTORY> date = Add<DateFilter<PH_HISTORY>>(or, n => Field(n, "ModifyDate", typeof(DateTime)));
            date.SelectedItem = date.Items.Single(i => i.Value == DataFilterEnum.Between);
            Add<ComboboxFilter4Action>(or, n => Field(n, "OP_Code", typeof(byte))).SelectedValue = PH_HISTORY_ACTION.attr_inserted;
            Add<TextFilterWithData<PH_HISTORY>>(or, n => Field(n, "HostName", typeof(string))).Text = "studio";
            Add<ComboBoxFilter<PH_HISTORY, MediaType>>(or, n => Property(n, FilteredProperties.Type)).SelectedValue = MediaType.News;
            NameValueFilter nameValue = Add<NameValueFilter>(or, n => Property(n, FilteredProperties.NameValue));
            ((ComboBoxFilterBase<PH_HISTORY>)nameValue.NameNode.FilterAction).SelectedValue = "Artist";
            Add<TextFilterWithData<PH_HISTORY>>(or, n => Attribute(n, "Genre", FilteredAttributes.String)).Text = "Rock";
            Add<NullableIntFilter<PH_HISTORY>>(or, n => Attribute(n, "Integer", FilteredAttributes.Integer)).Value = 7;
            PhHistoryFilter saved = root.GetFilter();

            // A unique temp file name keeps runs apart, and the finally block deletes the file
            // even when an assertion fails.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".mhb");
            try
            {
                // As SaveSettingsCommand and LoadSettingCommand do, with the file the dialog names.
                using (FileStream fs = new FileStream(file, FileMode.Create))
                using (XmlDictionaryWriter writer = XmlDictionaryWriter.CreateTextWriter(fs))
                {
                    // No known types, an object graph limit of int.MaxValue, extension data
                    // ignored, no reference preservation, no surrogate, and PhHistoryResolver to
                    // map the filter types to and from their XML type names.
                    DataContractSerializer dcs = new DataContractSerializer(typeof(FilterTreeNode), null, int.MaxValue, true, false, null, new PhHistoryResolver());
                    dcs.WriteStartObject(writer, root);
                    // The icsc prefix has to be declared on the root element, so it is written
                    // after WriteStartObject and before any child content.
                    writer.WriteAttributeString("xmlns", "icsc", null, "http://ICSharpCode.TreeView");
                    dcs.WriteObjectContent(writer, root);
                    dcs.WriteEndObject(writer);
                }
                FilterTreeNode loaded;
                using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read))
                using (XmlReader reader = XmlReader.Create(fs))
                using (XmlDictionaryReader dictReader = XmlDictionaryReader.CreateDictionaryReader(reader))
                    loaded = (FilterTreeNode)new DataContractSerializer(typeof(FilterTreeNode)).ReadObject(dictReader, true, new PhHistoryResolver());
                // The loaded tree is given the provider through SetContext and has its parent
                // state refreshed before its filter is read.
                loaded.SetContext(null, Provider);
                loaded.UpdateParentState();

                PhHistoryFilter read = loaded.GetFilter();
                Assert.Equal(Sql(saved), Sql(read));
                Assert.Equal(Parameters(saved), Parameters(read));
                // The name/value condition is the fifth child of the Or group; its NameNode must
                // point back to the loaded node as its parent.
                FilterTreeNode loadedNameValue = (FilterTreeNode)loaded.Children[1].Children[4];
                Assert.Same(loadedNameValue, ((NameValueFilter)loadedNameValue.FilterAction).NameNode.Parent);
                FilterTreeNode loadedId = (FilterTreeNode)loaded.Children[0];
                // Choosing a new field on a loaded node checks that its FieldCommand still works
                // after deserialization.
                loadedId.FieldCommand.Execute(Property(loadedId, FilteredProperties.NameValue));
                Assert.IsType<NameValueFilter>(loadedId.FilterAction);
            }
            finally
            {
                File.Delete(file);
            }
        }
    
        /// <summary>
        /// A hundred items whose first page read fails, as with a database error.
        /// </summary>
        private class FailingOnceProvider : IItemsProvider<int, string>
        {
            /// <summary>
            /// Counted with Interlocked because pages may be read on another thread; only the first
            /// GetData call throws.
            /// </summary>
            public int Calls;

            public IEnumerable<int> GetKeys(string propertyName, ListSortDirection direction)
            {
                return Enumerable.Range(0, 100);
            }

            public string[] GetData(int[] keys)
            {
                if (Interlocked.Increment(ref Calls) == 1)
                    throw new InvalidOperationException("the database is down");
                return keys.Select(k => "item " + k).ToArray();
            }
        }

        [Fact]
        public void PagingGoesOnAfterAPageFails()
        {
            FailingOnceProvider provider = new FailingOnceProvider();
            // Pages of 50 items and a cache of 5 pages, so the 100 items make two pages: page 0
            // holds items 0 to 49 and page 1 holds items 50 to 99.
            using (OneThreadWrapperCollection<int, string> items = new OneThreadWrapperCollection<int, string>(provider, 50, 5))
            {
                // Count comes from the keys alone, so it is 100 before any item is read.
                Assert.Equal(100, items.Count);
                // An item whose page isn't loaded reads as null; this read starts loading page 0,
                // and that read is the failing call.
                Assert.Null(items[0]);
                Assert.True(SpinWait.SpinUntil(() => provider.Calls == 1, 5000));

                Assert.Null(items[50]);
                // The read is repeated until page 1 arrives, which takes the second GetData call,
                // the one that succeeds.
                Assert.True(SpinWait.SpinUntil(() => items[50] != null, 5000), "the second page was not loaded");
                // Key k maps to "item k", and key 99 is the last item of page 1.
                Assert.Equal("item 99", items[99]);
            }
        }
    }
}
