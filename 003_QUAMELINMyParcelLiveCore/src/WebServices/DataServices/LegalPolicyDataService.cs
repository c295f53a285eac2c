/*
 * Fetches legal policy texts keyed by name, either from local mock data or by posting the given
 * parameters to the policies endpoint.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using QUAMELIN.MyParcelLive.Core.Application.Models;
using QUAMELIN.MyParcelLive.Core.Constants;
using QUAMELIN.MyParcelLive.Core.Resources.Mock;
using QUAMELIN.MyParcelLive.Core.WebServices.Interfaces;

namespace QUAMELIN.MyParcelLive.Core.WebServices.DataServices
{
    public class LegalPolicyDataService : ILegalPolicyDataService
    {
        public Task<Dictionary<string, LegalPolicies>> GetLegalPoliciesAsync(Dictionary<string, string> parameters, Guid authToken)
        {
            try
            {
                // With mocking on, the mock result is wrapped in an already-completed task, so
                // callers await it the same way as a network reply.
                if (MockDataProvider.IsMockingEnabled)
                {
                    var taskCompletionSource = new TaskCompletionSource<Dictionary<string, LegalPolicies>>();
                    var legalPolicies = MockDataProvider.GetLegalPolicyJson();
                    taskCompletionSource.SetResult(legalPolicies);
                    return taskCompletionSource.Task;
                }

                var resource = ApiUrlConstants.LegalPoliciesUrl;
                var apiSecret = AppCredentials.GetAPISecret("1.8", "LegalPolicies", "GetLegalPoilicies");
                // The task is returned unawaited, so the surrounding catch only sees synchronous
                // failures such as a throwing key lookup; HTTP errors surface when the caller
                // awaits.
                return HttpClientWrapper.PostAsync<Dictionary<string, string>, Dictionary<string, LegalPolicies>>(resource, parameters, apiSecret, authToken.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
