/*
 * Holds configuration as two settable values: a server Address and a system Rule. Each is exposed
 * through a property marked DataMember, with no checks or defaults, so both start null until
 * assigned.
 */
using System.Runtime.Serialization;
using DataEntity;

namespace DataEntity
{
    //配置信息实体
    public class ConfigureData
    {
        #region 服务器地址和端口

        private Address serverAddress;

        [DataMember]
        public Address ServerAddress
        {
            get { return serverAddress; }
            set { serverAddress = value; }
        }

        #endregion

        #region 系统设置

        private Rule systemRule;

        [DataMember]
        public Rule SystemRule
        {
            get { return systemRule; }
            set { systemRule = value; }
        }

        #endregion
    }
}
