/*
 * Holds a console's address string for one ProtocolType. No console ID is kept in this row.
 */
using PelsaVan.Business;

namespace PelsaVan.SignalingStandard
{
    /// <summary>
    /// 调度台在一种信令协议下的地址（tabConsoleAddress 的一行）
    /// </summary>
    public class ConsoleAddress
    {
        public ProtocolType Protocoltype { get; set; }

        public string Address { get; set; }
    }
}
