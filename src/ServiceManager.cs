/*
 * Holds one instance of each game service behind a lazily created singleton. The first read of
 * Instance runs the private constructor, which builds all seven services, and later reads return
 * the same object with the same services.
 */
using GameNet;
using MyLog;
using GameNet.GameNetData;

public class ServiceManager:Service
    {
        #region 原AS3遗留 数据变换服务模块第五版本============================
        public AchiService _AchiService;
        public BuyService _BuyService;
        public GamePlayService _GamePlayService;
        public InitService _InitService;
        public SNSService _SNSService;
        public SocialService _SocialService;
        public UserService _UserService;
        private static ServiceManager m_instance;
        /// <summary>
        /// The constructor is private, so Instance is the only way to obtain a ServiceManager.
        /// </summary>
        private ServiceManager()
        {
            _AchiService = new AchiService();
            _BuyService = new BuyService();
            _GamePlayService = new GamePlayService();
            _InitService = new InitService();
            _SNSService = new SNSService();
            _SocialService = new SocialService();
            _UserService = new UserService();
        }
        public void init()
        {

        }
        #endregion=============================================
        /// <summary>
        /// 所有已经注册的服务
        /// </summary>
        public static ServiceManager Instance
        {
            get
            {
                if (m_instance == null)
                    m_instance = new ServiceManager();
                return m_instance;
            }
        }
       
        protected override void RegisterEventHandler()
        {
        }
    }
