/*
 * Logs an exception's message, then its stack trace, as one Unity error.
 */
using System;
using UnityEngine;

namespace Core.Utility
{
    public static class Error
    {
        public static void PrintExceptionMessageWithStackTrace(Exception exception)
        {
            Debug.LogError(exception.Message + "\n" + exception.StackTrace);
        }
    }
}
