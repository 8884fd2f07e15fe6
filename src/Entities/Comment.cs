/*
 * Plain data holder for one comment, with get/set properties over private fields and no
 * validation, so any caller can set or overwrite every value, including a null or empty body.
 */
using System;

namespace Entities
{
    public class Comment
    {
        private Guid id;
        private Guid contentId;
        private Guid userId;
        private DateTime creationDate;
        private string body;


        /// <summary>
        /// Leaves each Guid as Guid.Empty, the date as DateTime.MinValue and the body null until
        /// set through the properties.
        /// </summary>
        public Comment()
        {

        }

        public Guid Id
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }

        public Guid ContentId
        {
            get
            {
                return this.contentId;
            }
            set
            {
                this.contentId = value;
            }
        }

        public Guid UserId
        {
            get
            {
                return this.userId;
            }
            set
            {
                this.userId = value;
            }
        }

        public DateTime CreationDate
        {
            get
            {
                return this.creationDate;
            }
            set
            {
                this.creationDate = value;
            }
        }

        /// <summary>
        /// Body is the comment text itself; CommentHub fills it from the message element of the
        /// incoming XML.
        /// </summary>
        public string Body
        {
            get
            {
                return this.body;
            }
            set
            {
                this.body = value;
            }
        }


    }
}
