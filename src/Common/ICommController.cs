/*
 * Contract for a communication worker that can be stopped and asked whether it is running.
 */
namespace Com.DrasaRen.SensorOneSetSDI12.Common {
    public interface ICommController {
        /**
        * 停止通讯线程
        */
        void Stop();
        /**
         * 通讯线程是否正在运行
         */
        bool IsRunning();
    }
}
