/*
 * Fetches legal policies, given string parameters and an auth token, as policy groups keyed by
 * string.
 */
using QUAMELIN.MyParcelLive.Core.Application.Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace QUAMELIN.MyParcelLive.Core.WebServices.Interfaces
{
    public interface ILegalPolicyDataService
    {
        Task<Dictionary<string, LegalPolicies>> GetLegalPoliciesAsync(Dictionary<string, string> parameters, Guid authToken);
    }
}
