/*
 * Exception that carries only a message, with no inner exception.
 */
using System;

namespace CysaRex.Service
{
    public class OnlyLogException : Exception
    {
        public OnlyLogException(string msg) : base(msg)
        {
        }
    }
}
