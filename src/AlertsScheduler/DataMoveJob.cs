/*
 * Quartz job that, when fired, calls MainForm.moveData with true and returns an already completed
 * task.
 */
namespace AlertsScheduler
{
    using DaldeRex;
    using Quartz;
    using System.Threading.Tasks;

    class DataMoveJob : IJob
    {
        public virtual Task Execute(IJobExecutionContext context)
        {
            MainForm.moveData(true);
            return Task.CompletedTask;
        }
    }
}
