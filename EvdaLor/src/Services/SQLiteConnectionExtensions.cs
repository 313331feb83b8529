/*
 * Adds InsertOrReplaceAll, which passes "OR REPLACE" to sqlite-net's InsertAll and returns its
 * count.
 */
using System.Collections;
using SQLite;

namespace EvdaLor.Services
{
	internal static class SQLiteConnectionExtensions
	{
		public static int InsertOrReplaceAll(this SQLiteConnection connection, IEnumerable objects)
		{
			return connection.InsertAll(objects, "OR REPLACE");
		}
	}
}
