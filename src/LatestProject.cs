/*
 * Entity for LatestProjects rows, where trainId and category must be given and imageName may be
 * left out.
 */
using System.ComponentModel.DataAnnotations;

namespace EAD_FINAL
{
    public class LatestProject
    {
        public int Id { get; set; }
        /// <summary>
        /// Setting AllowEmptyStrings to false makes an empty string fail the same way null does.
        /// </summary>
        [Required(ErrorMessage = "*Please provide the Train Id.", AllowEmptyStrings = false)]
        public string trainId { get; set; }
        [Required(ErrorMessage = "*Please provide the Category.", AllowEmptyStrings = false)]
        public string category { get; set; }
        public string imageName { get; set; }
    }
}
