/*
 * Builds the generated WCF client around a callback instance and returns that one object twice: as
 * the service contract and as its communication object.
 */
using System.ServiceModel;
using McfSdkLibFramework.MCFCoreService;

namespace McfSdkLibFramework.Core
{
    internal class McfServiceFactory : IMcfServiceFactory
    {
        public (IMCFService mcfService, ICommunicationObject commObject) CreateMcfService(InstanceContext callbackInstance)
        {
            var client = new MCFServiceClient(callbackInstance);

            return (client, client);
        }
    }
}
