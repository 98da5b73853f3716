/*
 * The exception the command base raises when a hearing aid's side is neither Left nor Right.
 */
using System;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class HiCommandBaseException: Exception
    {
        public HiCommandBaseException(string s): base(s)
        {
        }
    }
}
