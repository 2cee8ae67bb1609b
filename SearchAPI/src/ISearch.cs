/*
 * Contract for reading search requests and cancel flags into a SearchData, and for writing its
 * progress, messages, cancel and completion state back out.
 */
namespace SearchAPI {
    public abstract class ISearch {
        public abstract void readSearchData(SearchData sdata);

        public abstract void readCancel(SearchData sdata);

        public abstract bool writeSearchData(SearchData sdata);

        public abstract void writeCancel(bool cancel);

        public abstract void writeComplete(SearchData sdata);

        public abstract void writeSendMes(SearchData sdata);

        public abstract void writeReceiveMes(SearchData sdata);
    }
}
