using System;
using System.Data;
using System.Data.SqlClient;

namespace Talmevik.LinkingMedinetAdapterUtils
{
    /// <summary>
    /// Every overload follows the same rule: a null, empty or whitespace-only name gives back null
    /// instead of a parameter, so callers must skip null results before adding them to a command.
    /// Passing a bare null literal as the value does not compile, because it matches several
    /// overloads; cast it to the intended type.
    /// </summary>
    public static class SqlStoreProcedureCommonMethods
    {
        /// <summary>
        /// Метод, создающий SqlParameter для строковых значений
        /// </summary>
        /// <param name="paramName">Имя параметра</param>
        /// <param name="paramValue">Значение параметра</param>
        /// <param name="maxSize">Максимальный размер поля</param>
        /// <returns></returns>
        public static SqlParameter CreateSqlParameter(string paramName, string paramValue, int maxSize)
        {
            // The name is checked here and trimmed below, so " @Id " and "@Id" produce the same
            // parameter name.
            if (String.IsNullOrWhiteSpace(paramName))
                return null;
            // Unlike the overload below, this one fixes Size from maxSize, so the declared varchar
            // length comes from the caller and not from the value.
            return new SqlParameter(paramName.Trim(), SqlDbType.VarChar, maxSize) { Value = (object)paramValue ?? DBNull.Value };
        }

        /// <summary>
        /// Метод, создающий SqlParameter для строковых значений
        /// </summary>
        /// <param name="paramName">Имя параметра</param>
        /// <param name="paramValue">Значение параметра</param>
        /// <param name="sqlDbType">Тип параметра Хранимой процедуры</param>
        /// <returns></returns>
        public static SqlParameter CreateSqlParameter(string paramName, string paramValue, SqlDbType sqlDbType = SqlDbType.VarChar)
        {
            // Only this string overload lets the caller pick the SQL type, for example NVarChar or
            // Char, while it defaults to VarChar.
            if (String.IsNullOrWhiteSpace(paramName))
                return null;
            // No size is given, so the parameter size is left to be worked out from the value that
            // is passed.
            return new SqlParameter(paramName.Trim(), sqlDbType) { Value = (object)paramValue ?? DBNull.Value };
        }

        /// <summary>
        /// Метод, создающий SqlParameter для бинарных значений
        /// </summary>
        /// <param name="paramName">Имя параметра</param>
        /// <param name="paramValue">Значение параметра</param>
        /// <param name="sqlDbType">Тип параметра Хранимой процедуры</param>
        /// <param name="maxSize">Максимальный размер поля</param>
        /// <returns></returns>
        public static SqlParameter CreateSqlParameter(string paramName, byte[] paramValue, SqlDbType sqlDbType = SqlDbType.VarBinary, int maxSize = 500)
        {
            // Both the type and the size can be overridden; when they are omitted the parameter is
            // VarBinary with a size of 500 bytes.
            if (String.IsNullOrWhiteSpace(paramName))
                return null;
            return new SqlParameter(paramName.Trim(), sqlDbType, maxSize) { Value = (object)paramValue ?? DBNull.Value };
        }

        /// <summary>
        /// Метод, создающий SqlParameter для целочисленных значений
        /// </summary>
        /// <param name="paramName">Имя параметра</param>
        /// <param name="paramValue">Значение параметра</param>
        /// <param name="sqlDbType">Тип параметра Хранимой процедуры</param>
        /// <returns></returns>
        public static SqlParameter CreateSqlParameter(string paramName, byte? paramValue, SqlDbType sqlDbType = SqlDbType.TinyInt)
        {
            if (String.IsNullOrWhiteSpace(paramName))
                return null;
            // The type defaults to TinyInt, but the caller may widen it, for example to SmallInt,
            // because any byte value fits.
            var prm = new SqlParameter(paramName.Trim(), sqlDbType);
            // A value is copied out only when one is present; otherwise Value is set to DBNull.Value,
            // so the procedure gets NULL.
            if (paramValue.HasValue)
                prm.Value = paramValue.Value;
            else
                prm.Value = DBNull.Value;
            return prm;
        }

        /// <summary>
        /// Метод, создающий SqlParameter
        /// </summary>
        /// <param name="paramName">Имя параметра</param>
        /// <param name="paramValue">Значение параметра</param>
        /// <returns></returns>
        public static SqlParameter CreateSqlParameter(string paramName, byte paramValue)
        {
            if (String.IsNullOrWhiteSpace(paramName))
                return null;
            // A non-nullable byte argument binds to this overload rather than the byte? one, and
            // is always sent as TinyInt.
            return new SqlParameter(paramName.Trim(), SqlDbType.TinyInt) { Value = paramValue };
        }

        /// <summary>
        /// Метод, создающий SqlParameter для параметра GUID
        /// </summary>
        /// <param name="paramName">Имя параметра</param>
        /// <param name="paramValue">Значение параметра</param>
        /// <returns></returns>
        public static SqlParameter CreateSqlParameter(string paramName, Guid? paramValue)
        {
            if (String.IsNullOrWhiteSpace(paramName))
                return null;
            // The nullable Guid is assigned as is, and an empty Guid? becomes DBNull.Value, so the
            // procedure gets NULL.
            return new SqlParameter(paramName.Trim(), SqlDbType.UniqueIdentifier) { Value = (object)paramValue ?? DBNull.Value };
        }

        /// <summary>
        /// Метод, создающий SqlParameter для параметра GUID
        /// </summary>
        /// <param name="paramName">Имя параметра</param>
        /// <param name="paramValue">Значение параметра</param>
        /// <returns></returns>
        public static SqlParameter CreateSqlParameter(string paramName, Guid paramValue)
        {
            if (String.IsNullOrWhiteSpace(paramName))
                return null;
            return new SqlParameter(paramName.Trim(), SqlDbType.UniqueIdentifier) { Value = paramValue };
        }

        /// <summary>
        /// Метод, создающий SqlParameter для параметра DateTime
        /// </summary>
        /// <param name="paramName">Имя параметра</param>
        /// <param name="paramValue">Значение параметра</param>
        /// <returns></returns>
        public static SqlParameter CreateSqlParameter(string paramName, DateTime? paramValue)
        {
            if (String.IsNullOrWhiteSpace(paramName))
                return null;

            // SqlDbType.DateTime begins at the year 1753, so values such as DateTime.MinValue are
            // rejected when the command runs, not here.
            var prm = new SqlParameter(paramName.Trim(), SqlDbType.DateTime);
            if (paramValue.HasValue)
                prm.Value = paramValue.Value;
            else
                prm.Value = DBNull.Value;
            return prm;
        }

        /// <summary>
        /// Метод, создающий SqlParameter для параметра DateTime
        /// </summary>
        /// <param name="paramName">Имя параметра</param>
        /// <param name="paramValue">Значение параметра</param>
        /// <returns></returns>
        public static SqlParameter CreateSqlParameter(string paramName, DateTime paramValue)
        {
            if (String.IsNullOrWhiteSpace(paramName))
                return null;
            // The same DateTime range rule applies as in the nullable overload above.
            return new SqlParameter(paramName.Trim(), SqlDbType.DateTime) { Value = paramValue };
        }

        /// <summary>
        /// Метод, создающий SqlParameter для целочисленных значений
        /// </summary>
        /// <param name="paramName">Имя параметра</param>
        /// <param name="paramValue">Значение параметра</param>
        /// <returns></returns>
        public static SqlParameter CreateSqlParameter(string paramName, int? paramValue)
        {
            if (String.IsNullOrWhiteSpace(paramName))
                return null;
            // The int? is assigned directly, and a missing value is stored as DBNull.Value, not
            // as a number.
            return new SqlParameter(paramName.Trim(), SqlDbType.Int) { Value = (object)paramValue ?? DBNull.Value };
        }

        /// <summary>
        /// Метод, создающий SqlParameter для целочисленных значений
        /// </summary>
        /// <param name="paramName">Имя параметра</param>
        /// <param name="paramValue">Значение параметра</param>
        /// <returns></returns>
        public static SqlParameter CreateSqlParameter(string paramName, int paramValue)
        {
            if (String.IsNullOrWhiteSpace(paramName))
                return null;
            return new SqlParameter(paramName.Trim(), SqlDbType.Int) { Value = paramValue };
        }

        /// <summary>
        /// Метод, создающий SqlParameter для параметра double
        /// </summary>
        /// <param name="paramName">Имя параметра</param>
        /// <param name="paramValue">Значение параметра</param>
        /// <returns></returns>
        public static SqlParameter CreateSqlParameter(string paramName, double? paramValue)
        {
            if (String.IsNullOrWhiteSpace(paramName))
                return null;
            // SqlDbType.Float corresponds to a .NET double, so no precision is set.
            return new SqlParameter(paramName.Trim(), SqlDbType.Float) { Value = (object)paramValue ?? DBNull.Value };
        }

        /// <summary>
        /// Метод, создающий SqlParameter для параметра double
        /// </summary>
        /// <param name="paramName">Имя параметра</param>
        /// <param name="paramValue">Значение параметра</param>
        /// <returns></returns>
        public static SqlParameter CreateSqlParameter(string paramName, double paramValue)
        {
            if (String.IsNullOrWhiteSpace(paramName))
                return null;
            return new SqlParameter(paramName.Trim(), SqlDbType.Float) { Value = paramValue };
        }

        /// <summary>
        /// Метод, создающий SqlParameter для параметра decimal
        /// </summary>
        /// <param name="paramName">Имя параметра</param>
        /// <param name="paramValue">Значение параметра</param>
        /// <returns></returns>
        public static SqlParameter CreateSqlParameter(string paramName, decimal? paramValue)
        {
            if (String.IsNullOrWhiteSpace(paramName))
                return null;
            // Precision and scale are not set here; they are left to be worked out from the value,
            // for example 12.50m has a scale of 2.
            return new SqlParameter(paramName.Trim(), SqlDbType.Decimal) { Value = (object)paramValue ?? DBNull.Value };
        }

        /// <summary>
        /// Метод, создающий SqlParameter для параметра decimal
        /// </summary>
        /// <param name="paramName">Имя параметра</param>
        /// <param name="paramValue">Значение параметра</param>
        /// <returns></returns>
        public static SqlParameter CreateSqlParameter(string paramName, decimal paramValue)
        {
            if (String.IsNullOrWhiteSpace(paramName))
                return null;
            // As in the nullable overload above, precision and scale are not set, so the value
            // itself supplies them.
            return new SqlParameter(paramName.Trim(), SqlDbType.Decimal) { Value = paramValue };
        }

        /// <summary>
        /// Метод, создающий SqlParameter для параметра bool
        /// </summary>
        /// <param name="paramName">Имя параметра</param>
        /// <param name="paramValue">Значение параметра</param>
        /// <returns></returns>
        public static SqlParameter CreateSqlParameter(string paramName, bool? paramValue)
        {
            if (String.IsNullOrWhiteSpace(paramName))
                return null;
            // Bit takes the bool directly: true is sent as 1 and false as 0.
            return new SqlParameter(paramName.Trim(), SqlDbType.Bit) { Value = (object)paramValue ?? DBNull.Value };
        }

        /// <summary>
        /// Метод, создающий SqlParameter для параметра bool
        /// </summary>
        /// <param name="paramName">Имя параметра</param>
        /// <param name="paramValue">Значение параметра</param>
        /// <returns></returns>
        public static SqlParameter CreateSqlParameter(string paramName, bool paramValue)
        {
            if (String.IsNullOrWhiteSpace(paramName))
                return null;
            return new SqlParameter(paramName.Trim(), SqlDbType.Bit) { Value = paramValue };
        }
    }
}
