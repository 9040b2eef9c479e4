/*
 * Maps each AmusementEvent to a creator that builds the matching AmusementEventParam subclass, so
 * code holding an event id can get the right payload object to decode into. The constructor
 * registers every mapping once. CreateProduct looks up the creator, runs it and stamps the result
 * with the event id. Several events share a layout: MiniTrain reuses the undersea boat payload,
 * and PendulumRide, SwingCarousel and ChaBei reuse the merry-go-round one.
 */
using LoveDance.Client.Common;
using System.Collections.Generic;

namespace LoveDance.Client.Network.Amusement
{
    public class AmusementEventParamFactory : InstanceBase<AmusementEventParamFactory>
    {
        /// <summary>
        /// Created lazily by AddProductLine; CreateProduct checks for null, so it also works on a
        /// factory with no registrations.
        /// </summary>
        private Dictionary<AmusementEvent, CallbackReturn<AmusementEventParam>> m_FactoryDic;

        public AmusementEventParamFactory()
        {
            AddProductLine(AmusementEvent.MerryGoRound, CreateInstance<AmusementEventParam_MerryGoRound>.Create);
            AddProductLine(AmusementEvent.ExtraExp, CreateInstance<AmusementEventParam_ExtraExp>.Create);
            AddProductLine(AmusementEvent.PushSwing, CreateInstance<AmusementEventParam_PushSwing>.Create);
            AddProductLine(AmusementEvent.UnderseaBoat, CreateInstance<AmusementEventParam_UnderseaBoat>.Create);
            AddProductLine(AmusementEvent.MiniTrain, CreateInstance<AmusementEventParam_UnderseaBoat>.Create);
            AddProductLine(AmusementEvent.PendulumRide, CreateInstance<AmusementEventParam_MerryGoRound>.Create);
            AddProductLine(AmusementEvent.SwingCarousel, CreateInstance<AmusementEventParam_MerryGoRound>.Create);
            AddProductLine(AmusementEvent.ChaBei, CreateInstance<AmusementEventParam_MerryGoRound>.Create);
        }

        public AmusementEventParam CreateProduct(AmusementEvent type)
        {
            AmusementEventParam product = null;
            CallbackReturn<AmusementEventParam> creator = null;
            if (m_FactoryDic != null && m_FactoryDic.ContainsKey(type))
            {
                creator = m_FactoryDic[type];
            }
            // An unregistered event yields null plus a warning, so callers must check the result
            // before decoding into it.
            product = creator != null ? creator() : null;
            if (product != null)
            {
                product.EventID = type;
            }
            else
            {
                UnityEngine.Debug.LogWarning("AmusementEventParamFactory.CreateProduct ret create fail");
            }
            return product;
        }

        private void AddProductLine(AmusementEvent type, CallbackReturn<AmusementEventParam> cb)
        {
            if (m_FactoryDic == null)
            {
                m_FactoryDic = new Dictionary<AmusementEvent, CallbackReturn<AmusementEventParam>>();
            }
            // A duplicate registration is logged as an error but still overwrites the earlier
            // creator, so the last registration wins.
            if (m_FactoryDic.ContainsKey(type))
            {
                UnityEngine.Debug.LogError("register repeat message create func, msg type: " + type);
            }
            m_FactoryDic[type] = cb;
        }
    }
}
