/*
 * Checks that a message keeps its entity, event, key and database name through a BinaryFormatter
 * round trip. Also checks that a body written without the event field reads back with the Insert
 * event, and that the last enum members keep their numbers.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using AlertingPlatformBO;
using Xunit;

public class MessageTests
{
    // The message as it was before _entityEvent existed.
    [Serializable]
    private class OldMessage
    {
        public string _primaryKey = "7";
    }

    /// <summary>
    /// Used only while writing: it labels the serialized object as selrerioCloudQueueMessage, so an
    /// OldMessage body deserializes as the real class with _primaryKey present and no event field.
    /// </summary>
    private class AsMessage : SerializationBinder
    {
        public override void BindToName(Type serializedType, out string assemblyName, out string typeName)
        {
            assemblyName = typeof(selrerioCloudQueueMessage).Assembly.FullName;
            typeName = typeof(selrerioCloudQueueMessage).FullName;
        }

        public override Type BindToType(string assemblyName, string typeName)
        {
            // Returning null leaves type resolution to the formatter's default binding.
            return null;
        }
    }

    private static selrerioCloudQueueMessage ThroughQueue(object message, SerializationBinder binder = null)
    {
        var body = new MemoryStream();
        new BinaryFormatter { Binder = binder }.Serialize(body, message);
        // Rewinds to the start; without this, Deserialize would begin at the end of the written
        // data.
        body.Position = 0;
        return (selrerioCloudQueueMessage)new BinaryFormatter().Deserialize(body);
    }

    [Fact]
    public void MessageComesBackThroughQueue()
    {
        var received = ThroughQueue(new selrerioCloudQueueMessage(
            selrerioCloudQueueMessage.EntityName.Invoice, "42", "Tenant", selrerioCloudQueueMessage.EntityEvent.Email));

        Assert.Equal(selrerioCloudQueueMessage.EntityName.Invoice, received.TargetEntity);
        Assert.Equal(selrerioCloudQueueMessage.EntityEvent.Email, received.TargetEvent);
        Assert.Equal("42", received.PrimaryKey);
        Assert.Equal("Tenant", received.DatabaseName);
    }

    [Fact]
    public void MessageWithoutEventReadsAsInsert()
    {
        // The assertions require the message class to give a missing event the Insert value.
        var received = ThroughQueue(new OldMessage(), new AsMessage());

        Assert.Equal(selrerioCloudQueueMessage.EntityEvent.Insert, received.TargetEvent);
        Assert.Equal("7", received.PrimaryKey);
    }

    [Fact]
    public void LastEnumMembersKeepTheirNumbers()
    {
        // BinaryFormatter stores enum values as numbers, so adding members before these would
        // change what stored bodies mean.
        Assert.Equal(9, (int)selrerioCloudQueueMessage.EntityEvent.Reject);
        Assert.Equal(21, (int)selrerioCloudQueueMessage.EntityName.RequestNote);
    }
}
