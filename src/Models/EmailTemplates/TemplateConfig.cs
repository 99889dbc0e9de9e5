/*
 * Holds settings written to JSON under the camelCase names given in the attributes: a project id,
 * an image-library flag, an id and a design string. It also carries references to the English and
 * Spanish body components.
 */
using App_ConsoleDx.Features.EmailTemplates;
using Microsoft.JSInterop;
using Newtonsoft.Json;

namespace App_ConsoleDx.Models.EmailTemplates
{
    public class TemplateConfig
    {
        [JsonProperty("projectId")]
        public int ProjectId { get; set; }
        
        [JsonProperty("customImgLib")] 
        public bool CustomImgLib { get; set; }
        
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("design")]
        public string Design { get; set; }

        /// <summary>
        /// DotNetObjectReference lets script code call back into these component instances.
        /// </summary>
        [JsonProperty("enComponentReference")]
        public DotNetObjectReference<EmailTemplateBodyEnglish> EnComponentReference { get; set; }

        [JsonProperty("spComponentReference")]
        public DotNetObjectReference<EmailTemplateBodySpanish> SpComponentReference { get; set; }
    }
}
