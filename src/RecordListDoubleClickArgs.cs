/*
 * Event arguments that carry the DiscussTopic of a double-clicked record list item. The topic is
 * set by the constructor and can be replaced through the property.
 */
using System;

namespace RecipleModule
{
    /// <summary>
    /// 浏览记录列表项双击的事件消息
    /// </summary>
    public class RecordListDoubleClickArgs : EventArgs
    {
        private DiscussTopic topic;
        public DiscussTopic Topic
        {
            get { return topic; }
            set { topic = value; }
        }

        public RecordListDoubleClickArgs(DiscussTopic topic)
        {
            this.topic = topic;
        }

    }
}
