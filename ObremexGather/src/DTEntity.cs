/*
 * Defines the JSON envelope exchanged for data-transfer commands. It carries a status, a command
 * and a list of flows, and each flow holds its rule, its script and its collected FileEntity
 * items.
 */
using System.Collections.Generic;
using Obremex.Gather.Model;
using Newtonsoft.Json;

namespace Obremex.Gather
{
    public class DTEntity
    {
        public DTEntity()
        {
            // The list is created here so a serialized envelope shows an empty array rather than
            // null.
            Flows = new List<FlowEntity>();
        }
        public DTStatus Status { get; set; }
        public DTCmd Cmd { get; set; }
        public List<FlowEntity> Flows { get; set; }
        /// <summary>
        /// Builds a reply that carries only the given status. Cmd stays unset and Flows serializes
        /// as an empty array.
        /// </summary>
        public static string FailetoJsonStatus(DTStatus status)
        {
            DTEntity entity = new DTEntity();
            entity.Status = status;
            return JsonConvert.SerializeObject(entity);
        }
        public string toJson()
        {
            return JsonConvert.SerializeObject(this);
        }
    }
    public class FlowEntity
    {
        public FlowEntity()
        {
            fes = new List<FileEntity>();
        }
        public FlowCmd Cmd { get; set; }
        public string Number { get; set; }
        public Rule Rule { get; set; }
        public string Script { get; set; }
        public List<FileEntity> fes { get; set; }
    }
}
