/*
 * JSON envelope for transfer commands. It carries a command, user request tasks, file entities, a
 * task id and a cookie flag, and both lists start empty so they serialize as [].
 */
using System.Collections.Generic;
using Obremex.Gather.Model;
using Newtonsoft.Json;

namespace Obremex.Gather
{
    public class TransferEntity
    {
        public TransferEntity()
        {
            listTask = new List<UserRequest>();
            ListEntity = new List<FileEntity>();
        }
        public TransferCmd Cmd { get; set; }
        public List<UserRequest> listTask { get; set; }
        public List<FileEntity> ListEntity { get; set; }
        public int TaskId { get; set; }
        public string CookieFlag { get; set; }
        /// <summary>
        /// Serializes a message with only the command set: the lists are empty, TaskId is 0 and
        /// CookieFlag is null.
        /// </summary>
        public static string toJsonOnlyRetCode(TransferCmd cmd)
        {
            TransferEntity entity = new TransferEntity();
            entity.Cmd = cmd;
            return JsonConvert.SerializeObject(entity);
        }
        public string toJson()
        {
            return JsonConvert.SerializeObject(this);
        }
    }
}
