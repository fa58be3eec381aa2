/*
 * Declares an exception type with no members beyond Exception's own.
 */
using System;

namespace TSP100III_NetworkConfiguration
{
    public class MyException : Exception
    {
    }
}
