// Stand-in for System.Deployment's ApplicationDeployment (ClickOnce), which Mono leaves empty.
// This program is never network deployed here, so it always answers that it is not.
namespace System.Deployment.Application
{
    public sealed class ApplicationDeployment
    {
        public static bool IsNetworkDeployed
        {
            get { return false; }
        }
    }
}
