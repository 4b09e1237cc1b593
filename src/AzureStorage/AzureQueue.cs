/*
 * Wraps an Azure Storage queue named after the message type, lowercased. GetMessage deserializes
 * one JSON message into T and copies its id and pop receipt onto it. DeleteMessage needs both
 * values, so it only works on a message obtained from GetMessage.
 */
using Azure.Storage.Queues;
using Microsoft.WindowsAzure.StorageClient;

namespace AzureStorage.Storage {
    public abstract class AzureQueueMessage {
        public string Id { get; set; }
        public string PopReceipt { get; set; }
    }

    public class AzureQueue<T> where T : AzureQueueMessage {
        readonly QueueClient queue;

        public AzureQueue(CloudStorageAccount account) {
            // Azure queue names must be lowercase, so NewCustomerCommand gives newcustomercommand.
            queue = new QueueClient(account.ConnectionString, typeof(T).Name.ToLowerInvariant());
        }

        public void EnsureExist() {
            queue.CreateIfNotExists();
        }

        public T GetMessage() {
            var message = queue.ReceiveMessage().Value;
            // An empty queue gives a null Value, which is returned as null.
            if (message == null) {
                return null;
            }
            var result = message.Body.ToObjectFromJson<T>();
            result.Id = message.MessageId;
            result.PopReceipt = message.PopReceipt;
            return result;
        }

        public void DeleteMessage(T message) {
            queue.DeleteMessage(message.Id, message.PopReceipt);
        }
    }
}
