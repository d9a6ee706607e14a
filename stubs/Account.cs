// Stand-in for the maker's sign-in (passport) and licence service, which is not rebuilt here:
// nobody is ever signed in, the licence always refuses, and Display only records which page of
// the service's window was asked for.
using System.Collections.Generic;

namespace Zenvitor.CommUtilities
{
    public static class Account
    {
        /// <summary>The pages that Display was asked for, oldest first.</summary>
        public static readonly List<int> DisplayRequests = new List<int>();

        public static bool IsLogged { get { return false; } }

        public static bool IsActivated { get { return false; } }

        public static void SubscribePassportMessage()
        {
        }

        public static void Display(int page)
        {
            DisplayRequests.Add(page);
        }
    }
}
