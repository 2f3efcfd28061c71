using System.ServiceModel;
using McfSdkLibFramework.MCFCoreService;

namespace McfSdkLibFramework.ServiceReferences
{
}
