/*
 * Checks the Base.Fun model helpers and the derived lists of Category_Type. It covers copying
 * properties between types by name, finding a type's index column name, and turning
 * comma-separated settings into dictionaries keyed by the listed items.
 */
using System;
using System.Collections.Generic;
using Base.Conn.Attribute;
using Base.Fun;
using Web.Model.Admin;
using Xunit;

namespace Program.Tests
{
    public class BaseFunTests
    {
        public class Source
        {
            [Field(FieldName = "ClassID", IsIndex = true)]
            public string Key { get; set; }
            public string Name { get; set; }
            public int Depth { get; set; }
            public int Hits { get; set; }
        }

        public class Target
        {
            public string Key { get; set; }
            public string Name { get; set; }
            public int Depth { get; set; }
            public string Hits { get; set; }
            public string Extra { get; set; }
        }

        public class ById
        {
            public string _Title { get; set; }
            public string ID { get; set; }
        }

        public class NoIndex
        {
            [Field(FieldName = "id")]
            public string Code { get; set; }
        }

        [Fact]
        public void ModelToModelAndIndexName()
        {
            // Properties are copied by matching name and type. Hits is int on one side and string
            // on the other, so it stays null, and Extra has no source, so it stays null too.
            Target t = Model.ModelToModel<Source, Target>(new Source { Key = "5", Name = "新闻", Depth = 2, Hits = 9 });
            Assert.Equal("5", t.Key);
            Assert.Equal("新闻", t.Name);
            Assert.Equal(2, t.Depth);
            Assert.Null(t.Hits);
            Assert.Null(t.Extra);

            // The index name comes from FieldName when the Field attribute sets IsIndex. Otherwise
            // a property named ID is used, and a Field attribute without IsIndex yields an empty
            // string.
            Assert.Equal("ClassID", Model.GetIndexIdName<Source>());
            Assert.Equal("ID", Model.GetIndexIdName<ById>());
            Assert.Equal("", Model.GetIndexIdName<NoIndex>());
            // GetProperties leaves out _Title, so underscore-prefixed properties do not count as
            // columns.
            Assert.Equal(new[] { "ID" }, Model.GetProperties<ById>().ToArray());
        }

        [Fact]
        public void CategoryTypeLists()
        {
            // The keys keep the order of TypeStr, and an unset TypeStr gives an empty dictionary.
            Category_Type type = new Category_Type { TypeStr = "0,2" };
            Assert.Equal(new[] { "0", "2" }, new List<string>(type._TypeStrList.Keys).ToArray());
            Assert.Equal("外部连接", type._TypeStrList["2"]);
            Assert.Empty(new Category_Type()._TypeStrList);

            type.ViewContent = "Seo,Tem";
            var views = type._ViewContentList;
            // There is one entry per CategoryName value. Names listed in ViewContent get View 1
            // and all others 0, while "all" sets every entry to 1.
            Assert.Equal(Enum.GetValues(typeof(CategoryName)).Length, views.Count);
            Assert.Equal(1, views["Seo"].View);
            Assert.Equal(1, views["Tem"].View);
            Assert.Equal(0, views["Content"].View);
            Assert.Equal("SEO优化", views["Seo"].Name);
            Assert.Equal(1, views["Seo"].Id);
            type.ViewContent = "all";
            Assert.All(type._ViewContentList.Values, v => Assert.Equal(1, v.View));
        }
    }
}
