/*
 * Describes one health change by its amount, hurt type, flag, target and source agent ids, and an
 * extra parameter id. The constructor starts value and paramId at zero.
 */
namespace LogicModule
{
    public class HpDeltaInfo
    {
        public HpDeltaInfo(AG_HURT_TYPE _type, int _flag, int _agId, int _fromId)
        {
            value = 0;
            type = _type;
            flag = _flag;
            agentId = _agId;
            fromId = _fromId;
            paramId = 0;
        }

        public long value;
        
        public AG_HURT_TYPE type;
        
        public int flag;
        
        public int agentId;
        
        public int fromId;

        public int paramId;
    }
}
