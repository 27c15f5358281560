/*
 * Holds a serializable message naming an entity kind, the event on it, its primary key and its
 * database name. It also carries two strings, AzureID and PopReceipt, that the constructor leaves
 * null and that are set only through their properties.
 */
using System;

namespace AlertingPlatformBO
{
    [Serializable]
    public class selrerioCloudQueueMessage
    {
        /// <summary>
        /// Member order fixes the underlying integer values (Insert is 0, Update is 1), so
        /// reordering changes what any stored numeric value means.
        /// </summary>
        public enum EntityEvent
        {
            Insert, Update, Scheduled, BlobUploadComplete, Complete, Cancelled, Email, Invoice, Clone, Reject
        }

        public enum EntityName
        {
            Scheduled, Job, QxAudit, Order, AxAsset, JobExpense, JobTimesheet, AxJobPart, AxJobTaskAssetPart, JobTask, CorrectiveAction, QxJobForm, Quote, Maintenance,
            Invoice, JobJournal, TAClockEntry, IoTAlert, Request, PortalUser, JobNote, RequestNote
        }

        private EntityName _entityName;
        private EntityEvent? _entityEvent = null; // Optional for backwards compat
        private string _primaryKey;
        private string _databaseName;

        private string _azureID;
        private string _popReceipt;

        public EntityName TargetEntity
        {
            get { return _entityName; }
            set { _entityName = value; }
        }

        public EntityEvent TargetEvent
        {
            // Null here reads back as Insert, so callers never see a missing event.
            get { return _entityEvent ?? EntityEvent.Insert; }
            set { _entityEvent = value; }
        }

        public string PrimaryKey
        {
            get { return _primaryKey; }
            set { _primaryKey = value; }
        }

        public string DatabaseName
        {
            get { return _databaseName; }
            set { _databaseName = value; }
        }

        public string AzureID
        {
            get { return _azureID; }
            set { _azureID = value; }
        }

        public string PopReceipt
        {
            get { return _popReceipt; }
            set { _popReceipt = value; }
        }

        /// <summary>
        /// AzureID and PopReceipt stay null. Parameter names shadow two properties, hence the this.
        /// prefix on PrimaryKey and DatabaseName.
        /// </summary>
        public selrerioCloudQueueMessage(EntityName EntityName, string PrimaryKey, string DatabaseName, EntityEvent theEvent)
        {
            TargetEntity = EntityName;
            this.PrimaryKey = PrimaryKey;
            this.DatabaseName = DatabaseName;
            TargetEvent = theEvent;
        }
    }
}
