/*
 * Checks how SqlStoreProcedureCommonMethods.CreateSqlParameter turns a .NET value into a
 * SqlParameter: which SqlDbType it picks, where Size, Precision or Scale come from (the value or
 * an argument), and what it stores as Value. Each test builds parameters with no connection and
 * reads their properties back. A null input, plain or nullable, is expected as DBNull.Value with
 * the overload's type kept. A blank name is expected to give null instead of a parameter.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Xunit;

namespace Talmevik.LinkingMedinetAdapterUtils.Tests
{
    public class SqlStoreProcedureCommonMethodsTests
    {
        [Fact]
        public void StringWithLengthIsVarCharOfThatSizeAndNullGivesDBNull()
        {
            var prm = SqlStoreProcedureCommonMethods.CreateSqlParameter("@Code", "A-17", 20);

            Assert.Equal("@Code", prm.ParameterName);
            Assert.Equal(SqlDbType.VarChar, prm.SqlDbType);
            // The length argument becomes Size as given, not the length of "A-17", which would be
            // 4.
            Assert.Equal(20, prm.Size);
            Assert.Equal("A-17", prm.Value);
            Assert.Equal(DBNull.Value, SqlStoreProcedureCommonMethods.CreateSqlParameter("@Code", (string)null, 20).Value);
        }

        [Fact]
        public void StringTypeDefaultsToVarCharAndSizeComesFromValue()
        {
            var byDefault = SqlStoreProcedureCommonMethods.CreateSqlParameter("@Title", "Осмотр");
            var chosen = SqlStoreProcedureCommonMethods.CreateSqlParameter("@Title", "Осмотр", SqlDbType.NVarChar);

            // With no type argument, the default is VarChar even for this Cyrillic text, so
            // NVarChar has to be asked for.
            Assert.Equal(SqlDbType.VarChar, byDefault.SqlDbType);
            Assert.Equal(SqlDbType.NVarChar, chosen.SqlDbType);
            // With no length argument, Size is taken from the value: "Осмотр" has 6 characters,
            // giving 6.
            Assert.Equal(6, chosen.Size);
            Assert.Equal("Осмотр", chosen.Value);
            Assert.Equal(DBNull.Value, SqlStoreProcedureCommonMethods.CreateSqlParameter("@Title", (string)null).Value);
        }

        [Fact]
        public void BinaryDefaultsToVarBinaryOf500AndBothCanBeOverridden()
        {
            var data = new byte[] { 1, 2, 3 };
            var byDefault = SqlStoreProcedureCommonMethods.CreateSqlParameter("@Data", data);
            var chosen = SqlStoreProcedureCommonMethods.CreateSqlParameter("@Data", data, SqlDbType.Binary, 16);

            Assert.Equal(SqlDbType.VarBinary, byDefault.SqlDbType);
            // Without type or size arguments, a byte array gets VarBinary with a size of 500, not
            // its own length of 3.
            Assert.Equal(500, byDefault.Size);
            // Assert.Same checks that the stored Value is the very array passed in, not a copy of
            // it.
            Assert.Same(data, byDefault.Value);
            Assert.Equal(SqlDbType.Binary, chosen.SqlDbType);
            Assert.Equal(16, chosen.Size);
            Assert.Equal(DBNull.Value, SqlStoreProcedureCommonMethods.CreateSqlParameter("@Data", (byte[])null).Value);
        }

        [Fact]
        public void ByteIsTinyIntAndNullableByteCanBeWidenedOrEmptyAsDBNull()
        {
            var plain = SqlStoreProcedureCommonMethods.CreateSqlParameter("@Priority", (byte)3);
            // A byte? may be given a wider SqlDbType: the declared type becomes SmallInt, while
            // the Value stays the byte 200.
            var widened = SqlStoreProcedureCommonMethods.CreateSqlParameter("@Priority", (byte?)200, SqlDbType.SmallInt);
            var empty = SqlStoreProcedureCommonMethods.CreateSqlParameter("@Priority", (byte?)null);

            Assert.Equal(SqlDbType.TinyInt, plain.SqlDbType);
            Assert.Equal((byte)3, plain.Value);
            Assert.Equal(SqlDbType.SmallInt, widened.SqlDbType);
            Assert.Equal((byte)200, widened.Value);
            // A null byte? keeps the overload's TinyInt type; only the Value becomes DBNull.
            Assert.Equal(SqlDbType.TinyInt, empty.SqlDbType);
            Assert.Equal(DBNull.Value, empty.Value);
        }

        [Fact]
        public void GuidIsUniqueIdentifierAndEmptyGuidGivesDBNull()
        {
            var id = Guid.NewGuid();
            var plain = SqlStoreProcedureCommonMethods.CreateSqlParameter("@Id", id);
            var empty = SqlStoreProcedureCommonMethods.CreateSqlParameter("@Id", (Guid?)null);

            Assert.Equal(SqlDbType.UniqueIdentifier, plain.SqlDbType);
            Assert.Equal(id, plain.Value);
            Assert.Equal(SqlDbType.UniqueIdentifier, empty.SqlDbType);
            Assert.Equal(DBNull.Value, empty.Value);
        }

        [Fact]
        public void DateTimeIsDateTimeEmptyIsDBNullAndItsRangeIsNotCheckedAtCreation()
        {
            // DateTime.MinValue lies below the earliest date SQL Server's datetime type holds, yet
            // creating the parameter succeeds, so this value's range is not checked at creation.
            var plain = SqlStoreProcedureCommonMethods.CreateSqlParameter("@Created", DateTime.MinValue);
            var nullable = SqlStoreProcedureCommonMethods.CreateSqlParameter("@Created", (DateTime?)new DateTime(2026, 12, 13));
            var empty = SqlStoreProcedureCommonMethods.CreateSqlParameter("@Created", (DateTime?)null);

            Assert.Equal(SqlDbType.DateTime, plain.SqlDbType);
            Assert.Equal(DateTime.MinValue, plain.Value);
            Assert.Equal(SqlDbType.DateTime, nullable.SqlDbType);
            Assert.Equal(new DateTime(2026, 12, 13), nullable.Value);
            Assert.Equal(DBNull.Value, empty.Value);
        }

        [Fact]
        public void IntIsIntAndEmptyIntGivesDBNull()
        {
            var plain = SqlStoreProcedureCommonMethods.CreateSqlParameter("@Count", 42);
            var empty = SqlStoreProcedureCommonMethods.CreateSqlParameter("@Count", (int?)null);

            Assert.Equal(SqlDbType.Int, plain.SqlDbType);
            Assert.Equal(42, plain.Value);
            Assert.Equal(SqlDbType.Int, empty.SqlDbType);
            Assert.Equal(DBNull.Value, empty.Value);
        }

        [Fact]
        public void DoubleIsFloatAndEmptyDoubleGivesDBNull()
        {
            var plain = SqlStoreProcedureCommonMethods.CreateSqlParameter("@Weight", 71.5);
            var nullable = SqlStoreProcedureCommonMethods.CreateSqlParameter("@Weight", (double?)71.5);

            Assert.Equal(SqlDbType.Float, plain.SqlDbType);
            // A double maps to SQL float, and the nullable overload gives the same type and value.
            Assert.Equal(71.5, plain.Value);
            Assert.Equal(SqlDbType.Float, nullable.SqlDbType);
            Assert.Equal(71.5, nullable.Value);
            Assert.Equal(DBNull.Value, SqlStoreProcedureCommonMethods.CreateSqlParameter("@Weight", (double?)null).Value);
        }

        [Fact]
        public void DecimalIsDecimalWithPrecisionAndScaleFromValueAndEmptyGivesDBNull()
        {
            var plain = SqlStoreProcedureCommonMethods.CreateSqlParameter("@Price", 12.50m);
            var nullable = SqlStoreProcedureCommonMethods.CreateSqlParameter("@Price", (decimal?)12.50m);

            Assert.Equal(SqlDbType.Decimal, plain.SqlDbType);
            Assert.Equal(12.50m, plain.Value);
            // 12.50m keeps its trailing zero, so its digits are 1250: Precision 4 counts all
            // digits and Scale 2 counts those after the point.
            Assert.Equal(4, plain.Precision);
            Assert.Equal(2, plain.Scale);
            Assert.Equal(SqlDbType.Decimal, nullable.SqlDbType);
            // The decimal? overload derives the same Scale from the value it holds.
            Assert.Equal(2, nullable.Scale);
            Assert.Equal(DBNull.Value, SqlStoreProcedureCommonMethods.CreateSqlParameter("@Price", (decimal?)null).Value);
        }

        [Fact]
        public void BoolIsBitAndEmptyBoolGivesDBNull()
        {
            var plain = SqlStoreProcedureCommonMethods.CreateSqlParameter("@Active", true);
            var nullable = SqlStoreProcedureCommonMethods.CreateSqlParameter("@Active", (bool?)false);

            Assert.Equal(SqlDbType.Bit, plain.SqlDbType);
            // Value stays the boolean true itself, not a number, even though the type is Bit.
            Assert.Equal(true, plain.Value);
            Assert.Equal(SqlDbType.Bit, nullable.SqlDbType);
            Assert.Equal(false, nullable.Value);
            Assert.Equal(DBNull.Value, SqlStoreProcedureCommonMethods.CreateSqlParameter("@Active", (bool?)null).Value);
        }

        [Fact]
        public void BlankNameGivesNullAndOtherNamesAreTrimmed()
        {
            // A null, empty or whitespace-only name returns null here for the int,
            // string-with-length and Guid? overloads, so a caller must check the result before
            // adding it to a command.
            Assert.Null(SqlStoreProcedureCommonMethods.CreateSqlParameter(null, 1));
            Assert.Null(SqlStoreProcedureCommonMethods.CreateSqlParameter("", "A-17", 20));
            Assert.Null(SqlStoreProcedureCommonMethods.CreateSqlParameter("  ", (Guid?)null));

            // Spaces around a usable name are trimmed: " @Id " becomes "@Id".
            var prm = SqlStoreProcedureCommonMethods.CreateSqlParameter(" @Id ", 1);
            Assert.Equal("@Id", prm.ParameterName);
        }
    }
}
