/*
 * Base for persisted entities, identified by a virtual long ID.
 */
using System;

namespace Foundation.Core
{
    [Serializable]
    public abstract class EntityBase
    {
        #region Attribute

        public virtual long ID { get; set; }

        #endregion
    }
}
