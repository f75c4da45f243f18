using System;
using System.Data;
using System.Data.SqlClient;
using Xunit;

namespace Talmevik.LinkingMedinetAdapterUtils.Tests
{
    public class SqlStoreProcedureCommonMethodsTests
    {
        [Fact]
        public void StringWithLengthIsVarCharOfThatSize()
        {
            var prm = SqlStoreProcedureCommonMethods.CreateSqlParameter("@Code", "A-17", 20);

            Assert.Equal("@Code", prm.ParameterName);
            Assert.Equal(SqlDbType.VarChar, prm.SqlDbType);
            Assert.Equal(20, prm.Size);
            Assert.Equal("A-17", prm.Value);
        }

        [Fact]
        public void StringTypeDefaultsToVarCharAndSizeComesFromValue()
        {
            var byDefault = SqlStoreProcedureCommonMethods.CreateSqlParameter("@Title", "Осмотр");
            var chosen = SqlStoreProcedureCommonMethods.CreateSqlParameter("@Title", "Осмотр", SqlDbType.NVarChar);

            Assert.Equal(SqlDbType.VarChar, byDefault.SqlDbType);
            Assert.Equal(SqlDbType.NVarChar, chosen.SqlDbType);
            Assert.Equal(6, chosen.Size);
            Assert.Equal("Осмотр", chosen.Value);
        }

        [Fact]
        public void BinaryDefaultsToVarBinaryOf500AndBothCanBeOverridden()
        {
            var data = new byte[] { 1, 2, 3 };
            var byDefault = SqlStoreProcedureCommonMethods.CreateSqlParameter("@Data", data);
            var chosen = SqlStoreProcedureCommonMethods.CreateSqlParameter("@Data", data, SqlDbType.Binary, 16);

            Assert.Equal(SqlDbType.VarBinary, byDefault.SqlDbType);
            Assert.Equal(500, byDefault.Size);
            Assert.Same(data, byDefault.Value);
            Assert.Equal(SqlDbType.Binary, chosen.SqlDbType);
            Assert.Equal(16, chosen.Size);
        }

        [Fact]
        public void ByteIsTinyIntAndNullableByteCanBeWidenedOrEmpty()
        {
            var plain = SqlStoreProcedureCommonMethods.CreateSqlParameter("@Priority", (byte)3);
            var widened = SqlStoreProcedureCommonMethods.CreateSqlParameter("@Priority", (byte?)200, SqlDbType.SmallInt);
            var empty = SqlStoreProcedureCommonMethods.CreateSqlParameter("@Priority", (byte?)null);

            Assert.Equal(SqlDbType.TinyInt, plain.SqlDbType);
            Assert.Equal((byte)3, plain.Value);
            Assert.Equal(SqlDbType.SmallInt, widened.SqlDbType);
            Assert.Equal((byte)200, widened.Value);
            Assert.Equal(SqlDbType.TinyInt, empty.SqlDbType);
            Assert.Null(empty.Value);
        }

        [Fact]
        public void GuidIsUniqueIdentifierAndEmptyGuidGivesNull()
        {
            var id = Guid.NewGuid();
            var plain = SqlStoreProcedureCommonMethods.CreateSqlParameter("@Id", id);
            var empty = SqlStoreProcedureCommonMethods.CreateSqlParameter("@Id", (Guid?)null);

            Assert.Equal(SqlDbType.UniqueIdentifier, plain.SqlDbType);
            Assert.Equal(id, plain.Value);
            Assert.Equal(SqlDbType.UniqueIdentifier, empty.SqlDbType);
            Assert.Null(empty.Value);
        }

        [Fact]
        public void DateTimeIsDateTimeAndItsRangeIsNotCheckedAtCreation()
        {
            var plain = SqlStoreProcedureCommonMethods.CreateSqlParameter("@Created", DateTime.MinValue);
            var nullable = SqlStoreProcedureCommonMethods.CreateSqlParameter("@Created", (DateTime?)new DateTime(2026, 12, 13));
            var empty = SqlStoreProcedureCommonMethods.CreateSqlParameter("@Created", (DateTime?)null);

            Assert.Equal(SqlDbType.DateTime, plain.SqlDbType);
            Assert.Equal(DateTime.MinValue, plain.Value);
            Assert.Equal(SqlDbType.DateTime, nullable.SqlDbType);
            Assert.Equal(new DateTime(2026, 12, 13), nullable.Value);
            Assert.Null(empty.Value);
        }

        [Fact]
        public void IntIsIntAndEmptyIntGivesNull()
        {
            var plain = SqlStoreProcedureCommonMethods.CreateSqlParameter("@Count", 42);
            var empty = SqlStoreProcedureCommonMethods.CreateSqlParameter("@Count", (int?)null);

            Assert.Equal(SqlDbType.Int, plain.SqlDbType);
            Assert.Equal(42, plain.Value);
            Assert.Equal(SqlDbType.Int, empty.SqlDbType);
            Assert.Null(empty.Value);
        }

        [Fact]
        public void DoubleIsFloat()
        {
            var plain = SqlStoreProcedureCommonMethods.CreateSqlParameter("@Weight", 71.5);
            var nullable = SqlStoreProcedureCommonMethods.CreateSqlParameter("@Weight", (double?)71.5);

            Assert.Equal(SqlDbType.Float, plain.SqlDbType);
            Assert.Equal(71.5, plain.Value);
            Assert.Equal(SqlDbType.Float, nullable.SqlDbType);
            Assert.Equal(71.5, nullable.Value);
        }

        [Fact]
        public void DecimalIsDecimalWithPrecisionAndScaleFromValue()
        {
            var plain = SqlStoreProcedureCommonMethods.CreateSqlParameter("@Price", 12.50m);
            var nullable = SqlStoreProcedureCommonMethods.CreateSqlParameter("@Price", (decimal?)12.50m);

            Assert.Equal(SqlDbType.Decimal, plain.SqlDbType);
            Assert.Equal(12.50m, plain.Value);
            Assert.Equal(4, plain.Precision);
            Assert.Equal(2, plain.Scale);
            Assert.Equal(SqlDbType.Decimal, nullable.SqlDbType);
            Assert.Equal(2, nullable.Scale);
        }

        [Fact]
        public void BoolIsBit()
        {
            var plain = SqlStoreProcedureCommonMethods.CreateSqlParameter("@Active", true);
            var nullable = SqlStoreProcedureCommonMethods.CreateSqlParameter("@Active", (bool?)false);

            Assert.Equal(SqlDbType.Bit, plain.SqlDbType);
            Assert.Equal(true, plain.Value);
            Assert.Equal(SqlDbType.Bit, nullable.SqlDbType);
            Assert.Equal(false, nullable.Value);
        }

        [Fact]
        public void BlankNameGivesNullAndOtherNamesAreTrimmed()
        {
            Assert.Null(SqlStoreProcedureCommonMethods.CreateSqlParameter(null, 1));
            Assert.Null(SqlStoreProcedureCommonMethods.CreateSqlParameter("", "A-17", 20));
            Assert.Null(SqlStoreProcedureCommonMethods.CreateSqlParameter("  ", (Guid?)null));

            var prm = SqlStoreProcedureCommonMethods.CreateSqlParameter(" @Id ", 1);
            Assert.Equal("@Id", prm.ParameterName);
        }
    }
}
