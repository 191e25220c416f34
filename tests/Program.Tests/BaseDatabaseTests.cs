using System.Data;
using Base.Conn;
using Xunit;

namespace Program.Tests
{
    public class BaseDatabaseTests
    {
        [Fact]
        public void PlainSqlWithParameters()
        {
            TestSite.NewDatabase();
            Database db = new Database();
            Assert.Equal(1, db.RunSql("insert into [Roles]([RoleName]) values(@n)", db.CreateParameter("@n", "编辑")));
            Assert.Equal("编辑", db.GetValue("select [RoleName] from [Roles] where [RoleID]=@id", db.CreateParameter("@id", 1)).ToString());
            db.Dispose();
        }
    }
}
