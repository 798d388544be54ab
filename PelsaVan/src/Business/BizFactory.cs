/*
 * Gives callers an IChannelBiz; each call to CreateChannelBiz builds a fresh ChannelBiz.
 */
namespace PelsaVan.Business
{
    public class BizFactory
    {
        /// <summary>
        /// 创建频道业务逻辑处理对象
        /// </summary>
        /// <returns></returns>
        public static IChannelBiz CreateChannelBiz()
        {
            return new ChannelBiz();
        }
    }
}
