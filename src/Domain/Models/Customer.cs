/*
 * A table entity stored in the Customer table. PartitionKey, RowKey, Timestamp and ETag satisfy
 * ITableEntity, and the test expects RowKey to hold the customer's first name.
 */
using System;
using Azure;
using Azure.Data.Tables;

namespace AzureHacks.Domain.Models {
    public class Customer : ITableEntity {
        public string PartitionKey { get; set; }
        public string RowKey { get; set; }
        public DateTimeOffset? Timestamp { get; set; }
        public ETag ETag { get; set; }
        public string Id { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Address { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
    }
}
