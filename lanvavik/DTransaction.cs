/*
 * Wraps a SqlCeTransaction, such as the one DConnection.BeginTransaction returns, and exposes only
 * Commit and Rollback on it.
 */
namespace lanvavik
{
   using System.Data.SqlServerCe;
   /// <summary>
   /// Summary description for DTransaction.
   /// </summary>
   public class DTransaction
   {
      /// <summary>
      /// Public so the raw transaction can be assigned to a command's Transaction property.
      /// </summary>
      public SqlCeTransaction Transaction;
      //-----------------------------------------------------------------------------
      public DTransaction(SqlCeTransaction odbTransaction)
      {
         Transaction = odbTransaction;
      }
      //-----------------------------------------------------------------------------
      public void Commit()
      {
         // Commit ends the transaction, so neither Commit nor Rollback can follow it on the same
         // object.
         Transaction.Commit();
      }
      //-----------------------------------------------------------------------------
      public void Rollback()
      {
         // Rollback discards the changes made under this transaction and also ends it.
         Transaction.Rollback();
      }
      //-----------------------------------------------------------------------------
   }
}
