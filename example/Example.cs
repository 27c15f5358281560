/*
 * Round-trips two queue messages through BinaryFormatter, serializing each into a byte array as a
 * sending worker would and deserializing it as a receiving worker would. The received copy then
 * gets a queue message id and pop receipt and is printed. The directives above turn on
 * BinaryFormatter, which current .NET otherwise refuses to run.
 */
#:project ../src/AlertingPlatformBO.csproj
#:package System.Runtime.Serialization.Formatters@10.0.15
#:property EnableUnsafeBinaryFormatterSerialization=true
#:property NoWarn=SYSLIB0011
#:property PublishAot=false
using System.Runtime.Serialization.Formatters.Binary;
using AlertingPlatformBO;
using Entity = AlertingPlatformBO.selrerioCloudQueueMessage.EntityName;
using Event = AlertingPlatformBO.selrerioCloudQueueMessage.EntityEvent;

var sent = new[]
{
    new selrerioCloudQueueMessage(Entity.Job, "1042", "Tenant1", Event.Insert),
    new selrerioCloudQueueMessage(Entity.Invoice, "88", "Tenant1", Event.Email),
};
// Pre-incremented below, so the first message gets msg-1 and receipt-1 and the second gets msg-2
// and receipt-2.
var id = 0;
foreach (var message in sent)
{
    // Sending worker: the queue body is the serialized message.
    var stream = new MemoryStream();
    new BinaryFormatter().Serialize(stream, message);
    byte[] body = stream.ToArray();

    // Receiving worker: read the body and keep the queue's message id and pop receipt.
    var received = (selrerioCloudQueueMessage)new BinaryFormatter().Deserialize(new MemoryStream(body));
    received.AzureID = $"msg-{++id}";
    received.PopReceipt = $"receipt-{id}";
    Console.WriteLine($"{received.TargetEntity} {received.PrimaryKey} in {received.DatabaseName}: {received.TargetEvent} (id {received.AzureID}, pop receipt {received.PopReceipt})");
}
