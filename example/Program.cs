using System;
using System.Data;
using System.Data.SqlClient;
using Talmevik.LinkingMedinetAdapterUtils;

namespace Example
{
    /// <summary>
    /// Builds the parameters of one stored-procedure call, as a caller of the library does.
    /// No connection is opened: building parameters needs no SQL Server.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            var parameters = new[]
            {
                SqlStoreProcedureCommonMethods.CreateSqlParameter("@Code", "A-17", 20),
                SqlStoreProcedureCommonMethods.CreateSqlParameter("@Title", "Осмотр", SqlDbType.NVarChar),
                SqlStoreProcedureCommonMethods.CreateSqlParameter("@Data", new byte[] { 1, 2, 3 }),
                SqlStoreProcedureCommonMethods.CreateSqlParameter("@Priority", (byte)3),
                SqlStoreProcedureCommonMethods.CreateSqlParameter("@Id", Guid.NewGuid()),
                SqlStoreProcedureCommonMethods.CreateSqlParameter("@Created", new DateTime(2026, 12, 13)),
                SqlStoreProcedureCommonMethods.CreateSqlParameter("@Count", 42),
                SqlStoreProcedureCommonMethods.CreateSqlParameter("@Weight", 71.5),
                SqlStoreProcedureCommonMethods.CreateSqlParameter("@Price", 12.50m),
                SqlStoreProcedureCommonMethods.CreateSqlParameter("@Active", true),
                SqlStoreProcedureCommonMethods.CreateSqlParameter("@ParentId", (int?)null),
                SqlStoreProcedureCommonMethods.CreateSqlParameter("  ", 1)
            };

            var command = new SqlCommand("dbo.SaveVisit") { CommandType = CommandType.StoredProcedure };
            foreach (var prm in parameters)
            {
                // Every overload gives back null for a blank name, so such results are skipped.
                if (prm != null)
                    command.Parameters.Add(prm);
            }

            foreach (SqlParameter prm in command.Parameters)
                Console.WriteLine($"{prm.ParameterName} {prm.SqlDbType} {prm.Size} {(prm.Value is DBNull ? "NULL" : prm.Value)}");
        }
    }
}
