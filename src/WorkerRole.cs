/*
 * Polls a storage queue for new-customer commands and stores each as a Customer row in table
 * storage, deleting the message only after the row is added. Run loops forever, taking at most one
 * message per five seconds.
 */
using System;
using System.Net;
using System.Threading;
using AzureHacks.Domain.Commands;
using AzureHacks.Domain.Models;
using AzureStorage;
using AzureStorage.Storage;
using Microsoft.WindowsAzure;
using Microsoft.WindowsAzure.ServiceRuntime;
using Microsoft.WindowsAzure.StorageClient;

namespace AzureHacks.Worker {
    public class WorkerRole : RoleEntryPoint {
        public override void Run() {
            // Registers a publisher so that FromConfigurationSetting reads the connection string
            // from the role's service configuration, so it has to run before that call.
            CloudStorageAccount.SetConfigurationSettingPublisher((configName, configSetter) => {
                configSetter(RoleEnvironment.GetConfigurationSettingValue(configName));
            });

            var dataStore = CloudStorageAccount.FromConfigurationSetting("DataConnectionString");

            var customerMessages = new AzureQueue<NewCustomerCommand>(dataStore);

            customerMessages.EnsureExist();

            while (true) {
                try {
                    var customerMessage = customerMessages.GetMessage();

                    if (customerMessage != null) {
                        var customerStore = new AzureTable<Customer>(dataStore);

                        // Each customer gets a fresh GUID partition key, so each row goes in its
                        // own partition.
                        var partitionKey = Guid.NewGuid().ToString();

                        customerStore.AddEntity(new Customer {
                            Id = Guid.NewGuid().ToString(),
                            PartitionKey = partitionKey,
                            RowKey = customerMessage.FirstName,
                            FirstName = customerMessage.FirstName,
                            LastName = customerMessage.LastName,
                            Address = customerMessage.Address,
                            Phone = customerMessage.Phone,
                            Email = customerMessage.Email
                        });

                        // The delete comes after the table write, so an exception from AddEntity
                        // leaves this message undeleted.
                        customerMessages.DeleteMessage(customerMessage);
                    }
                } catch { }
                // Any exception is swallowed and the loop goes on. This sleep follows every pass,
                // whether or not a message was handled.
                Thread.Sleep(5000);
            }
        }

        public override bool OnStart() {
            // Set the maximum number of concurrent connections 
            ServicePointManager.DefaultConnectionLimit = 12;

            return base.OnStart();
        }
    }
}
