/*
 * Turns a failed Result into a thrown exception. Throw is the only way to create one, because the
 * constructor is private.
 */
using System;
using QUALARO.DBMS.Database;
using QUALARO.Globals.Utility;
using QUALARO.Logging;



namespace MiteTo.Logic
{
  class FailedResultException : QualaroException
  {
    private FailedResultException(string message, int code, Exception innerException) : base(message, code, innerException)
    {
    }

    public static void Throw(Result result, int errorCode = 0)
    {
      if (result.Success)
        return;

      // A blank message becomes "No message". The code is errorCode, which is 0 unless given, and
      // the inner exception is the result's exception.
      var exception = new FailedResultException(
        result.Message.IsNullOrWhiteSpace() ? "No message" : result.Message, errorCode, result.Exception);

      // The query text is attached only when it is not blank.
      if (result is QueryResult queryResult && !queryResult.Query.IsNullOrWhiteSpace())
        exception.Data["Query"] = queryResult.Query;

      throw exception;
    }
  }
}
