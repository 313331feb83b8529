/*
 * Bundles a list of reviews with their aggregate rating, where RatingData compares by value.
 */
using System.Collections.Generic;

namespace EvdaLor.DataModel {
    public class RatingData {
        public float Rating { get; set; }
        public int Count { get; set; }

        protected bool Equals(RatingData other) {
            return Rating.Equals(other.Rating) && Count == other.Count;
        }

        public override bool Equals(object obj) {
            if (obj == null)
                return false;
            if (ReferenceEquals(this, obj))
                return true;
            // An exact type match is required, so a subclass instance never equals a RatingData;
            // ratings are compared with float.Equals, which has no tolerance.
            if (obj.GetType() != GetType())
                return false;
            return Equals((RatingData)obj);
        }
    }

    public class ReviewList : List<Review> {
        /// <summary>
        /// The base constructor copies the reviews, so later changes to the source sequence do not
        /// appear here.
        /// </summary>
        public ReviewList(IEnumerable<Review> reviews, RatingData rating) : base(reviews) {
            Rating = rating;
        }

        public RatingData Rating { get; set; }
    }
}
