using System;
using System.Linq;
using System.Security.Claims;
using System.Security.Principal;

namespace Lornetia.MobileApp.Core.Extensions
{
    public static class IPrincipalExtensions
    {
        //
        // Summary:
        //     Finds value of certain claim.
        //
        // Parameters:
        //   self:
        //     The self.
        //
        //   matcher:
        //     Predicate that determines claim to get value from.
        //
        // Returns:
        //     Claim value.
        public static string FindValue(this IPrincipal self, Predicate<Claim> matcher)
        {
            // Returns null when self is null, is not a ClaimsPrincipal, or has no matching claim.
            // Only the first match is used.
            return ((self != null) ? (self as ClaimsPrincipal)?.Claims : null)?.FirstOrDefault((Claim x) => matcher(x))?.Value;
        }
    }
}
