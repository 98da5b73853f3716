/*
 * Covers the message types, ExtendableEnum, FoundationJsonSerializer, XmlContent, the entity and
 * expression helpers, and Contract.Requires. The nested Color, Order and Dto types give the tests
 * a small extendable enum, an entity and a data shape to work on.
 */
using System;
using System.Linq;
using Foundation.Core.Authorization;
using Foundation.Core.DataType;
using Foundation.Core.Serialization;
using Foundation.Core.Utilities;
using Xunit;

namespace Foundation.Core.Tests.Framework
{
    public class DataAndSerializationTests
    {
        /// <summary>
        /// Its values are static fields, and ExtendableEnum finds them. Constructing another Color
        /// with a value already in use throws.
        /// </summary>
        public class Color : ExtendableEnum<int>
        {
            public static readonly Color Red = new Color(1);
            public static readonly Color Blue = new Color(2);
            public Color(int value) : base(value) { }
        }

        public class Order : EntityBase
        {
            public string Name { get; set; }
            public int? Quantity { get; set; }
        }

        public class Dto
        {
            public string Name { get; set; }
            public PermissionType Permission { get; set; }
            public Color Color { get; set; }
            /// <summary>
            /// Left unset, to show that a null extendable enum stays null through serialization.
            /// </summary>
            public Color NoColor { get; set; }
        }

        [Fact]
        public void MessagesKeepTitleTextAndCauseAndRequireThem()
        {
            var cause = new InvalidOperationException("boom");
            var error = new ErrorMessage("Save", "Could not save.", cause);
            // The error message keeps its title, text and cause as given.
            Assert.Equal(("Save", "Could not save.", cause), (error.Title, error.Message, error.Exception));
            Assert.Equal("Saved.", new InformationMessage("Save", "Saved.").Message);
            // An empty title throws ArgumentNullException, and ErrorMessage also requires a cause.
            Assert.Throws<ArgumentNullException>(() => new WarningMessage("", "text"));
            Assert.Throws<ArgumentNullException>(() => new ErrorMessage("Save", "text", null));
        }

        [Fact]
        public void ExtendableEnumListsItsValuesComparesByValueAndRefusesDuplicates()
        {
            // DefinedValuesOf returns the values in declaration order, Red then Blue.
            Assert.Equal(new[] { Color.Red, Color.Blue }, ExtendableEnum<int>.DefinedValuesOf<Color>());
            Assert.True(Color.Red.Equals(ExtendableEnum<int>.DefinedValuesOf(typeof(Color)).First()));
            Assert.False(Color.Red.Equals(Color.Blue));
            // A type that is not an ExtendableEnum gives an empty list.
            Assert.Empty(ExtendableEnum<int>.DefinedValuesOf(typeof(string)));
            // A second Color with value 1 is refused.
            Assert.Throws<ArgumentException>(() => new Color(1));
        }

        [Fact]
        public void FoundationJsonSerializerRoundTripsEnumsAndExtendableEnums()
        {
            IFoundationJsonSerializer serializer = new FoundationJsonSerializer();
            var json = serializer.SerializeObject(new Dto { Name = "a", Permission = PermissionType.SetView, Color = Color.Blue });
            // Whitespace is removed so the check holds for any layout. Property names are
            // camel-cased, the plain enum is written as its name, and the extendable enum as its
            // bare value 2.
            Assert.Contains("\"permission\":\"SetView\",\"color\":2", System.Text.RegularExpressions.Regex.Replace(json, @"\s", ""));

            var back = serializer.Deserialize<Dto>(json);
            Assert.Equal(("a", PermissionType.SetView), (back.Name, back.Permission));
            // Deserializing returns the same static Blue instance, so comparing by reference
            // works.
            Assert.Same(Color.Blue, back.Color);
            Assert.Null(back.NoColor);
            // An object with a Value property is also read. Value 1 maps back to Red.
            Assert.Same(Color.Red, ((Dto)serializer.DeserializeObject("{\"color\":{\"Value\":1}}", typeof(Dto))).Color);
            Assert.Contains(Environment.NewLine, serializer.SerializeObjectIndented(back));
        }

        [Fact]
        public void XmlContentParsesItsContent()
        {
            Assert.Equal("b", new XmlContent { Content = "<a><b/></a>" }.Document.Root.Elements().Single().Name.LocalName);
            // With no Content set, Document is null instead of throwing.
            Assert.Null(new XmlContent().Document);
        }

        [Fact]
        public void EntityAndExpressionUtilitiesReadEntityProperties()
        {
            Assert.True(typeof(Order).IsEntity());
            // Arrays and List<Order> both count as entity collections, and their element type is
            // Order.
            Assert.True(typeof(Order[]).IsEntityCollection());
            Assert.Equal(typeof(Order), typeof(System.Collections.Generic.List<Order>).GetEntityCollectionType());
            Assert.Equal("Name", Utility.ToEntity<Order>().GetProperty(o => o.Name).Name);
            Assert.Equal("Quantity", ExpressionUtility.GetPropertyName((System.Linq.Expressions.Expression<Func<Order, object>>)(o => o.Quantity)));

            // MakeFilter builds a Quantity == 3 test. Here the int 3 is compared with the int?
            // property: 3 passes and 4 fails.
            var filter = ExpressionUtility.MakeFilter<Order>("Quantity", 3).Compile();
            Assert.True(filter(new Order { Quantity = 3 }));
            Assert.False(filter(new Order { Quantity = 4 }));
            // A predicate written against Order is rewritten to run on a Dto. Its Name check holds
            // for a Dto whose Name is "a".
            Assert.True(ExpressionUtility.TransformPredicateLambda<Order, Dto, bool>(o => o.Name == "a").Compile()(new Dto { Name = "a" }));
        }

        [Fact]
        public void ContractRequiresThrowsTheNamedException()
        {
            // A true condition throws nothing. A false one throws the named exception type,
            // carrying the given message when there is one.
            Contract.Requires<ArgumentException>(true, "never");
            Assert.Equal("bad", Assert.Throws<ArgumentException>(() => Contract.Requires<ArgumentException>(false, "bad")).Message);
            Assert.Throws<InvalidOperationException>(() => Contract.Requires<InvalidOperationException>(false));
        }
    }
}
