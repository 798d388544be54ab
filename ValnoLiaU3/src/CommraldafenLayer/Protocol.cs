using System;

namespace ValnoLia.U3.CommraldafenLayer
{
    /// <summary>
    /// 具体协议类的基础
    /// </summary>
    /// <remarks>
    /// 1.协议传输命令必须是4字节长度
    /// 2.对于W命令，应该保证每条命令的序列号为自动累加，从1开始，最大0xFFFF
    /// </remarks>
    public abstract class Protocol
    {
        #region 声明

        /// <summary>
        /// 状态信息偏移
        /// </summary>
        public const int PSWSTATUS = 4;
        /// <summary>
        /// 绑定的设备
        /// </summary>
        private IDevice device;
        /// <summary>
        /// 序列ID
        /// </summary>
        private byte[] sectionID;
        /// <summary>
        /// 序列生成对象
        /// </summary>
        private static SequenceID sequenceID = new SequenceID();

        private static BusinessType businessType = BusinessType.BT_U4;
        #endregion

        #region 属性
        /// <summary>
        /// 获取当前的设备
        /// </summary>
        public IDevice Device
        {
            get { return device; }
            protected set
            {
                if (device != value)
                {
                    device = value;
                }
            }
        }

        /// <summary>
        /// 获取协议描述
        /// </summary>
        protected ProtocolDescription Description
        {
            get { return ProtocolDescription.Current; }
        }

        /// <summary>
        /// 序列ID
        /// </summary>
        public byte[] SectionID
        {
            get { return sectionID; }
            protected set { sectionID = value; }
        }

        /// <summary>
        /// 当前的业务类型
        /// </summary>
        public static BusinessType BusType
        {
            get { return Protocol.businessType; }
            set { Protocol.businessType = value;}
        }
        #endregion

        #region 构造
        /// <summary>
        /// initialization Protocol
        /// </summary>
        public Protocol()
        {
        }
        #endregion

        #region 抽象方法
        /// <summary>
        /// 读命令
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public abstract byte[] Read(byte[] cmd, int length);
        /// <summary>
        /// 写命令
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="data">数据</param>
        /// <returns></returns>
        public abstract bool Write(byte[] cmd, byte[] data);
        /// <summary>
        /// 握手
        /// </summary>
        /// <returns></returns>
        public abstract HandsShakeInfo HandsShake();
        /// <summary>
        /// 基于产品的握手
        /// </summary>
        /// <param name="Product">产品类型</param>
        /// <returns></returns>
        public abstract HandsShakeInfo HandsShake(byte[] Product);
        #endregion

        #region 虚方法
        /// <summary>
        /// 具体协议类的公共方法
        /// </summary>
        /// <param name="cmd">命令序列</param>
        /// <returns></returns>
        public virtual int Command(byte[] cmd)
        {
            return 0;
        }

        /// <summary>
        /// 由U3得出通知
        /// </summary>
        /// <param name="cmd">命令序列</param>
        /// <param name="data">数据信息</param>
        public virtual void Inform(byte[] cmd,byte[] data)
        {
        }

        /// <summary>
        /// 通知设备即将关闭
        /// </summary>
        public virtual void ByeBye()
        { 
        }

        /// <summary>
        /// 更新设备日期
        /// </summary>
        public virtual void UpdateDateTime() { }

        /// <summary>
        /// 访问密码
        /// </summary>
        /// <param name="param">输入的密码</param>
        /// <returns>正确输入返回1，错误输入 返回0</returns>
        public virtual int accessPassword(byte[] param)
        {
            return 0;
        }

        /// <summary>
        /// 写入访问密码
        /// </summary>
        /// <param name="param">输入的密码</param>
        /// <returns></returns>
        public virtual int accessPasswordWrite(byte[] param)
        {
            return 0;
        }

        /// <summary>
        /// 通过U3执行一个ADS命令
        /// </summary>
        /// <param name="command">ADS的命令</param>
        /// <returns></returns>
        public virtual int ExecuteCommand(string command)
        {
            return 0;
        }
        /// <summary>
        /// 重启设备
        /// </summary>
        /// <param name="msec">多久后</param>
        public virtual void RebootDevice(short msec) { }

        /// <summary>
        /// 接收数据
        /// </summary>
        /// <returns></returns>
        public virtual byte[] Receive()
        {
            return null;
        }
        #endregion

        #region 事件

        /// <summary>
        /// 需要输入密码
        /// <remarks>
        /// 如果使用该协议的程序没有使用此通知机制，而密码情况下去读写，会发生异常
        /// 对于需要输入密码的情况，我们需要UI程序一定实现该方法
        /// </remarks>
        /// </summary>
        public event PasswordEventHandler InputPassword;
        protected virtual void OnInputPassword(PasswordEventArgs e)
        {
            if (InputPassword != null)
            {
                InputPassword(this, e);
            }
        }
        #endregion

        #region 序列ID

        /// <summary>
        /// 序列ID
        /// </summary>
        protected class SequenceID
        {
            /// <summary>
            /// 当前ID
            /// </summary>
            public UInt16 CurrentID
            {
                // id holds the next number to hand out, so the current one is id - 1, wrapping 1
                // back to 65535.
                get { return id == 1 ? UInt16.MaxValue : (UInt16)(id - 1); }
            }

            /// <summary>
            /// 增加
            /// </summary>
            private void Increase()
            {
                // Zero is skipped on wrap: 65535 is followed by 1.
                id = (UInt16)(id == UInt16.MaxValue ? 1 : id + 1);
            }

            /// <summary>
            /// 获取当前id的字节形式
            /// </summary>
            /// <returns></returns>
            public byte[] ToBytes()
            {
                byte[] seq = BitConverter.GetBytes(id);
                //序列号是网络字节顺序
                Array.Reverse(seq);

                //生成一次编号
                Increase();

                return seq;
            }

            /// <summary>
            /// 判断是否等于由字节代表的编号
            /// </summary>
            /// <param name="seq"></param>
            /// <returns></returns>
            public int Equal(byte[] seq)
            {
                // The caller's array is reversed in place, so it is in a different byte order
                // after this returns.
                Array.Reverse(seq);
                UInt16 otherID = (UInt16)DataConvert.ToInt(seq);
                UInt16 selfID = CurrentID;

                // Returns 0 when the numbers match, -1 when the given number is older than the
                // current one and 1 when it is newer; it does not allow for wraparound.
                return (selfID == otherID) ?
                    0 : ((selfID > otherID) ? -1 : 1);
            }

            private UInt16 id = 1;
        }

        /// <summary>
        /// 创建序列ID
        /// </summary>
        protected byte[] CreateSequenceID()
        {
            // The lock covers the shared generator, so concurrent callers get distinct numbers and
            // SectionID stays consistent with the value returned.
            lock (sequenceID)
            {
                SectionID = sequenceID.ToBytes();
                return SectionID;
            }
        }
        #endregion
    }
}
