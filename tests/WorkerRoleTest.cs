/*
 * Runs the worker end to end against the local storage emulator. It queues a customer with a
 * unique first name, runs WorkerRole in the background, then expects exactly one matching Customer
 * row.
 */
#:project ../src/Worker.csproj
#:property PublishAot=false
using Azure.Data.Tables;
using Azure.Storage.Queues;
using AzureHacks.Domain.Models;
using AzureHacks.Worker;

var storage = "UseDevelopmentStorage=true";
Environment.SetEnvironmentVariable("DataConnectionString", storage);
var firstName = Guid.NewGuid().ToString();
var queue = new QueueClient(storage, "newcustomercommand");
queue.CreateIfNotExists();
queue.SendMessage($"{{\"FirstName\":\"{firstName}\",\"LastName\":\"Lovelace\"}}");
Task.Run(new WorkerRole().Run);
// Polls at most 100 times, 100 ms apart, for about ten seconds, and stops early once the queue
// reports no messages.
for (var i = 0; i < 100 && queue.GetProperties().Value.ApproximateMessagesCount > 0; i++) {
    Thread.Sleep(100);
}
var found = new TableClient(storage, "Customer").Query<Customer>(c => c.RowKey == firstName && c.LastName == "Lovelace").Count();
if (found != 1) {
    throw new Exception($"found {found}");
}
Console.WriteLine("1 passed, 0 failed");
