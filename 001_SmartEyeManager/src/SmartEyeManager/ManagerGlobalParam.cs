/*
 * Builds the shared GlobalParam as a MANAGER component and adds manager-only references for the
 * page container and the NRU manager.
 */
namespace SmartEyeManager
{
    public class ManagerGlobalParam : SelraRix.GlobalParam
    {

        public GlobalPage globalPage;
        public SelraRix.NruManage nruManager;

        public ManagerGlobalParam()
            : base(SelraRix.GlobalParam.ComponentType.MANAGER)
        {
   
        }

        public InterfaceAdapter interfaceAdapter
        {
            // The cast throws if cuToInterface holds another type.
            get { return (InterfaceAdapter)this.cuToInterface; }
        }

        new public void Dispose()
        {
            base.Dispose();
        }
    }
    
}
