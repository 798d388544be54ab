/*
 * Lets extraction code report progress: OnEventCall raises ExtractEventHandler, passing an
 * EventPercentage with a percentage, a message and a workfine flag to the subscribers.
 */
using System;

namespace LogExtraction
{
    public class DeviceFileExtractPublisher
    {
        //收集响应进度事件的对象集合
        public event EventHandler ExtractEventHandler;  

        //触发进度事件的方法
        public void OnEventCall(EventPercentage e)  
        {
            //引发事件消息
            ExtractEventHandler(this, e);  
        }

    }

    public class EventPercentage : EventArgs
    {
        public int percentage { get; set; }
        public string message { get; set; }
        /// <summary>
        /// Starts as true for each new EventPercentage unless the raiser sets it otherwise.
        /// </summary>
        public bool workfine = true;
    }
}
