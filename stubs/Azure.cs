// Stand-in for the cloud role host and StorageClient account.
using System;
using AzureHacks.Worker;

namespace Microsoft.WindowsAzure.ServiceRuntime {
    public abstract class RoleEntryPoint {
        public virtual bool OnStart() {
            return true;
        }

        public abstract void Run();

        static void Main() {
            var role = new WorkerRole();
            if (role.OnStart()) {
                role.Run();
            }
        }
    }

    public static class RoleEnvironment {
        public static string GetConfigurationSettingValue(string name) {
            // This stub reads an environment variable, whereas the real RoleEnvironment reads the
            // role's service configuration settings.
            return Environment.GetEnvironmentVariable(name);
        }
    }
}

namespace Microsoft.WindowsAzure.StorageClient {
    public class CloudStorageAccount {
        static Action<string, Action<string>> settingPublisher;

        public string ConnectionString { get; set; }

        public static void SetConfigurationSettingPublisher(Action<string, Action<string>> publisher) {
            settingPublisher = publisher;
        }

        public static CloudStorageAccount FromConfigurationSetting(string name) {
            var account = new CloudStorageAccount();
            settingPublisher(name, value => account.ConnectionString = value);
            return account;
        }
    }
}
