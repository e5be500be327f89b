/*
 * Thin wrapper around a SqlCeDataReader whose typed getters take a zero-based column ordinal and
 * call the reader directly. Callers call Read before each row and Close when done. DataDB passes a
 * DReader by ref to DataBaseProperties.GetPole to turn columns into field values.
 */
namespace lanvavik
{
   using System;
   using System.Data.SqlServerCe;
   /// <summary>
   /// Summary description for DReader.
   /// </summary>
   public class DReader
   {
      /// <summary>
      /// Public so that code holding a DReader can reach reader members that are not wrapped here.
      /// </summary>
      public SqlCeDataReader Reader;
      //-----------------------------------------------------------------------------
      public DReader(SqlCeDataReader odbReader)
      {
         // The cast is redundant because the parameter is already a SqlCeDataReader; the reference
         // is kept as is.
         Reader = (SqlCeDataReader)odbReader;
      }
      /// <summary>
      /// Shares the other wrapper's reader instead of opening a second cursor, so Read or Close on
      /// either one moves or ends both.
      /// </summary>
      public DReader(DReader dReader)
      {
         Reader = dReader.Reader;
      }
      //-----------------------------------------------------------------------------
      public bool Read()
      {
         // Returns false once the rows are used up; call it once before reading the first row.
         return Reader.Read();
      }
      //-----------------------------------------------------------------------------
      public void Close()
      {
         Reader.Close();
      }
      //-----------------------------------------------------------------------------
      public bool IsDBNull(int Ind)
      {
         // Check this before a typed getter, because those getters do not return null for a NULL
         // column.
         return Reader.IsDBNull(Ind);
      }
      //-----------------------------------------------------------------------------
      public string GetString(int Ind)
      {
         return Reader.GetString(Ind);
      }
      //-----------------------------------------------------------------------------
      public float GetFloat(int Ind)
      {
         return Reader.GetFloat(Ind);
      }
      //-----------------------------------------------------------------------------
      public int GetInt32(int Ind)
      {
         return Reader.GetInt32(Ind);
      }
      //-----------------------------------------------------------------------------
      public short GetInt16(int Ind)
      {
         return Reader.GetInt16(Ind);
      }
      //-----------------------------------------------------------------------------
      public DateTime GetDateTime(int Ind)
      {
         return Reader.GetDateTime(Ind);
      }
      //-----------------------------------------------------------------------------
      public long GetBytes(int Pole, int Start, byte[] Buff, int Min, int Max)
      {
         // Pole is the column ordinal and Start the byte offset inside the field, widened to long;
         // Min is the offset in Buff and Max the most bytes to copy. The return value is the count
         // of bytes read.
         return Reader.GetBytes(Pole, (long)Start, Buff, Min, Max);
      }
      //-----------------------------------------------------------------------------
   }
}
